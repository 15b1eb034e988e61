/*
 * Builds a union heavy fighter. It loads its hull and glass models and sets health, energy, speed
 * and selection sizes. It then creates a burst cannon and an engine as entries in Weapons before
 * the base Unit setup runs. Both parts start at the spawn position with a fixed offset and facing,
 * and point back to this ship through ownerObject. Update only adds elapsed seconds to stillTimer
 * before deferring to Unit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union heavy fighter: one burst cannon and one engine, both held in Weapons (anti-frigate).
    /// </summary>
    public class UHeavyFighter : Unit
    {
        public float stillTimer;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\unionHeavyFighter1");
            glassModel = content.Load<Model>("M\\Ships\\unionHeavyFighter1Glass");

            objectTextureString = "u1";

            maxRange = 100000;

            maxHealth = 625;
            currentHealth = 625;

            maxEnergy = 12;
            currentEnergy = 12;

            speed = 35;
            turningSpeed = 0.005f;

            size = 1.1472957f;
            displayScale = 1.0f;

            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            // Added first, so the cannon is Weapons[0] and the engine Weapons[1].
            LaserBurstCannon1 laserBurstCannon1 = new LaserBurstCannon1();
            laserBurstCannon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBurstCannon1.position = initPosition;
            laserBurstCannon1.relativePosition = new Vector3(0, 50, 200);
            laserBurstCannon1.weaponDirection = new Vector3(0, 0, -1);
            // owner is read here, so it must be set before Initialize is called, as
            // UHeavyFighterGroup does. Otherwise both parts take whatever owner held at that
            // moment.
            laserBurstCannon1.owner = owner;
            laserBurstCannon1.ownerObject = this;
            Weapons.Add(laserBurstCannon1);

            Engine engine = new Engine();
            engine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engine.position = initPosition;
            engine.relativePosition = new Vector3(800, 50, 0);
            engine.weaponDirection = new Vector3(1, 0, 0);
            // The engine gets the same owner and back-reference as the cannon.
            engine.owner = owner;
            engine.ownerObject = this;
            Weapons.Add(engine);

            typeOfObject = "UHeavyFighter";

            movable = true;

            // The base setup runs last, after the models, stats and Weapons are filled in.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Counts seconds of elapsed game time.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            // stillTimer is only ever increased in this class, never reset.
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
