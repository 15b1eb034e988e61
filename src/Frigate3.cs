/*
 * Sets up a movable ship unit. Initialize loads its model and stats, then creates six child
 * objects: a laser beam, a tractor beam, saucer spinners and three engines. Each is initialized at
 * the spawn position, given an offset and facing, and added to Weapons with this unit as its
 * ownerObject. base.Initialize runs only after all six are in place. Update and Draw just pass the
 * call on to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Frigate3 : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, 
            Vector3 initRotation, int objectID)
        {
            //Model and Texture
            typeOfObject = "frigate3";
            objectModel = content.Load<Model>(@"M\Ships\empireFlyingSaucer");
            glassModel = content.Load<Model>(@"M\Ships\empireFlyingSaucerGlass");
            objectTextureString = @"e1";

            //Default Stats
            maxHealth = 8500;
            currentHealth = 8500;
            speed = 27.5f;
            turningSpeed = 0.005f;
            size = 2;
            isSelectable = true;

            //Bounding Sphere Calculations
            modelRadius = 3000;
            selectionSize = 0.35f;
            healthBarSize = 0.75f;

            // maxRange is fixed here at 110000 rather than read from the laser beam.
            maxRange = 110000;

            // Each child copies owner from this unit at this moment, so the unit's owner must be
            // set before Initialize for the children to match.
            LaserBeam3 laserBeam3T = new LaserBeam3();
            laserBeam3T.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBeam3T.position = initPosition;
            // The laser sits 1000 units above the hull centre and faces −Z.
            laserBeam3T.relativePosition = new Vector3(0, 1000, 0);
            laserBeam3T.weaponDirection = new Vector3(0, 0, -1.0f);
            laserBeam3T.owner = this.owner;
            laserBeam3T.ownerObject = this;
            this.Weapons.Add(laserBeam3T);

            // The tractor beam and the spinners both sit at the hull centre with zero offset and
            // face −Z.
            TractorBeam tractorBeamT = new TractorBeam();
            tractorBeamT.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tractorBeamT.position = initPosition;
            tractorBeamT.relativePosition = new Vector3(0, 0, 0);
            tractorBeamT.weaponDirection = new Vector3(0, 0, -1.0f);
            tractorBeamT.owner = this.owner;
            tractorBeamT.ownerObject = this;
            this.Weapons.Add(tractorBeamT);
            
            WeaponSaucerSpinners weaponSaucerSpinnersT = new WeaponSaucerSpinners();
            weaponSaucerSpinnersT.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weaponSaucerSpinnersT.position = initPosition;
            weaponSaucerSpinnersT.relativePosition = new Vector3(0, 0, 0);
            weaponSaucerSpinnersT.weaponDirection = new Vector3(0, 0, -1.0f);
            weaponSaucerSpinnersT.owner = this.owner;
            weaponSaucerSpinnersT.ownerObject = this;
            this.Weapons.Add(weaponSaucerSpinnersT);

            // The engines face +X. The left and right engines are mirrored at (−2000, −1000,
            // −2000) and (2000, −1000, 2000), and the middle one sits at (0, −500, 0).
            EngineFrigate leftEngine = new EngineFrigate();
            leftEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            leftEngine.position = initPosition;
            leftEngine.relativePosition = new Vector3(-2000, -1000, -2000);
            leftEngine.weaponDirection = new Vector3(1.0f, 0, 0);
            leftEngine.owner = this.owner;
            leftEngine.ownerObject = this;
            this.Weapons.Add(leftEngine);

            EngineFrigate rightEngine = new EngineFrigate();
            rightEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            rightEngine.position = initPosition;
            rightEngine.relativePosition = new Vector3(2000, -1000, 2000);
            rightEngine.weaponDirection = new Vector3(1.0f, 0, 0);
            rightEngine.owner = this.owner;
            rightEngine.ownerObject = this;
            this.Weapons.Add(rightEngine);

            EngineFrigate middleEngine = new EngineFrigate();
            middleEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            middleEngine.position = initPosition;
            middleEngine.relativePosition = new Vector3(0, -500, 0);
            middleEngine.weaponDirection = new Vector3(1.0f, 0, 0);
            middleEngine.owner = this.owner;
            middleEngine.ownerObject = this;
            this.Weapons.Add(middleEngine);

            // movable and all six children are set before base.Initialize, so they already hold
            // their values when it runs.
            this.movable = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
