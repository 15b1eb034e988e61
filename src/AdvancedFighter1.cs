/*
 * Sets up the empire advanced fighter. Initialize loads its hull and glass models, fills in its
 * stats, builds a gatling laser and an engine at fixed offsets and adds both to Weapons, and only
 * then calls the base Initialize. Update adds elapsed seconds to stillTimer before the base
 * update. Draw defers entirely to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Empire advanced fighter: a gatling laser and one engine, both held in Weapons (anti-fighter).
    /// </summary>
    public class AdvancedFighter1 : Unit
    {
        public float stillTimer;

        /// <summary>
        /// Every stat and both attachments are set before base.Initialize at the end, so the base
        /// call runs with this fighter's values already in place.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\EmpireAdvancedFighter1");
            glassModel = content.Load<Model>("M\\Ships\\EmpireAdvancedFighter1Glass");

            objectTextureString = "e1";

            maxRange = 55000;

            maxHealth = 2600;
            currentHealth = 2600;

            maxEnergy = 12;
            currentEnergy = 12;

            speed = 37.5f;
            turningSpeed = 0.005f;

            size = 1.2650149f;
            displayScale = 1.25f;

            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            // The laser sits 50 up from the hull's origin and points along -Z. It is given the
            // same position, rotation and ID as the fighter.
            FighterGatlingLaser1 gatlingLaser = new FighterGatlingLaser1();
            gatlingLaser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            gatlingLaser.position = initPosition;
            gatlingLaser.relativePosition = new Vector3(0, 50, 0);
            gatlingLaser.weaponDirection = new Vector3(0, 0, -1);
            // The laser receives the fighter's owner value as it is at this point, and ownerObject
            // links it back to this fighter.
            gatlingLaser.owner = owner;
            gatlingLaser.ownerObject = this;
            Weapons.Add(gatlingLaser);

            // The engine goes in the same Weapons list as the laser. It is offset 800 along X and
            // faces +X, level with the laser at 50 up.
            Engine engine = new Engine();
            engine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engine.position = initPosition;
            engine.relativePosition = new Vector3(800, 50, 0);
            engine.weaponDirection = new Vector3(1, 0, 0);
            engine.owner = owner;
            engine.ownerObject = this;
            Weapons.Add(engine);

            typeOfObject = "advancedFighter1";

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
