/*
 * Sets the fighter's models, stats and three mounted parts, then hands off to the base Initialize,
 * which runs last and so gets every value set here. Update adds the elapsed seconds to stillTimer
 * before the base update, and Draw only forwards to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union advanced (hybrid) fighter: a laser beam, a burst cannon and one engine, all held in Weapons.
    /// </summary>
    public class UAdvancedFighter1 : Unit
    {
        public float stillTimer;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\unionAdvancedFighter1");
            glassModel = content.Load<Model>("M\\Ships\\unionAdvancedFighter1Glass");

            objectTextureString = "u1";

            maxRange = 55000;

            // maxHealth and currentHealth match, so the fighter starts at full health; energy
            // likewise starts full at 12.
            maxHealth = 2100;
            currentHealth = 2100;

            maxEnergy = 12;
            currentEnergy = 12;

            speed = 37.5f;
            turningSpeed = 0.005f;

            size = 1.3351326f;
            displayScale = 1.25f;

            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            // Each part is initialized with the fighter's own objectID and starting pose and is
            // then given its offset from the hull. Unlike the cruiser's parts, these offsets are
            // not multiplied by size.
            LaserBeam4 laserBeam = new LaserBeam4();
            laserBeam.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBeam.position = initPosition;
            laserBeam.relativePosition = new Vector3(0, 50, 0);
            laserBeam.weaponDirection = new Vector3(0, 0, -1);
            // owner is copied as it stands now, so the caller must set the fighter's owner before
            // Initialize, as UAdvancedFighterGroup1 does.
            laserBeam.owner = owner;
            laserBeam.ownerObject = this;
            Weapons.Add(laserBeam);

            LaserBurstCannon1 laserBurstCannon1 = new LaserBurstCannon1();
            laserBurstCannon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBurstCannon1.position = initPosition;
            // The cannon sits 200 units further along +Z than the beam, and both point along -Z.
            laserBurstCannon1.relativePosition = new Vector3(0, 50, 200);
            laserBurstCannon1.weaponDirection = new Vector3(0, 0, -1);
            laserBurstCannon1.owner = owner;
            laserBurstCannon1.ownerObject = this;
            Weapons.Add(laserBurstCannon1);

            Engine engine = new Engine();
            engine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engine.position = initPosition;
            // The engine sits 800 units out on +X and points along +X.
            engine.relativePosition = new Vector3(800, 50, 0);
            engine.weaponDirection = new Vector3(1, 0, 0);
            engine.owner = owner;
            engine.ownerObject = this;
            Weapons.Add(engine);

            typeOfObject = "UAdvancedFighter1";

            movable = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Counts seconds of elapsed game time.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
