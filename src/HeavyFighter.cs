/*
 * Configures a movable fighter unit with a burst laser cannon and one engine, both added to
 * Weapons with this unit as their ownerObject. typeOfObject and movable are set after the children
 * and before base.Initialize, which runs last. Update keeps a running stillTimer in seconds before
 * passing the call on to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class HeavyFighter : Unit
    {
        //General Variables
        public float stillTimer;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {

            //Model and Texture
            //Selection, Movement and Management Variables
            objectModel = content.Load<Model>(@"M\Ships\EmpireHeavyFighter1");
            glassModel = content.Load<Model>(@"M\Ships\EmpireHeavyFighter1Glass");
            objectTextureString = @"e1";

            // maxRange is fixed here at 100000 rather than read from the cannon.
            maxRange = 100000;

            //Default Stats
            maxHealth = 625;
            currentHealth = 625;
            maxEnergy = 12;
            currentEnergy = 12;
            speed = 35;
            turningSpeed = 0.005f;
            size = 1.1472957f;
            displayScale = 1.0f;
            isSelectable = true;

            //Bounding Sphere Calculations
            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            LaserBurstCannon1 laserBurstCannon1T = new LaserBurstCannon1();
            laserBurstCannon1T.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBurstCannon1T.position = initPosition;
            // The cannon sits at (0, 50, 200) facing −Z. The engine sits at (800, 50, 0) facing
            // +X.
            laserBurstCannon1T.relativePosition = new Vector3(0, 50, 200);
            laserBurstCannon1T.weaponDirection = new Vector3(0, 0, -1.0f);
            // owner is copied now, so the unit's owner must be set before Initialize for the
            // children to match.
            laserBurstCannon1T.owner = this.owner;
            laserBurstCannon1T.ownerObject = this;
            Weapons.Add(laserBurstCannon1T);

            Engine engineT = new Engine();
            engineT.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineT.position = initPosition;
            engineT.relativePosition = new Vector3(800, 50, 0);
            engineT.weaponDirection = new Vector3(1.0f, 0, 0);
            engineT.owner = this.owner;
            engineT.ownerObject = this;
            Weapons.Add(engineT);

            this.typeOfObject = "heavyFighter";
            this.movable = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Elapsed milliseconds are converted to seconds and added each frame; a 16 ms frame
            // adds 0.016. This class never resets the timer, so it keeps growing.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
