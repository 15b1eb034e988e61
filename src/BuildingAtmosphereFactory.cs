/*
 * Sets up an atmosphere factory colony building. Initialize fills in its costs, power output,
 * health, size and selection data, and loads its two models. It places the rally point and
 * destination 50000 units along negative Z from the spawn position, then attaches one Smokestack
 * to Weapons before handing off to the base initialization. Update and Draw add nothing of their
 * own and pass straight to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    public class BuildingAtmosphereFactory : BuildingModule
    {
        public float miningInterval = 15;
        public float currentMiningTime = 0f;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 15000f;
            valueMetal = 15000f;
            powerGenerated = 10f;
            powerNeeded = 0f;
            currentPowerGenerated = 10f;
            currentPowerNeeded = 0f;
            isColony = true;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;



            objectModel = content.Load<Model>("M\\C\\empireAtmosphereFactoryColony");
            glassModel = content.Load<Model>("M\\C\\empireAtmosphereFactoryColonyGlass");
            maxHealth = 50000f;
            currentHealth = maxHealth;
            speed = 1f;
            size = 2.5f;

            modelRadius = 8000f;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            // Example: a spawn at (0,0,0) gives a rally point and destination of (0,0,-50000).
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "atmosphereFactory";
            destination = this.rallyPoint;

            Smokestack smokeStack1 = new Smokestack();
            smokeStack1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            smokeStack1.position = initPosition;
            // This reads the size field, so size must already be set to 2.5 by this point, which
            // gives an offset of (0,0,-12500).
            smokeStack1.relativePosition = new Vector3(0, 0, -5000) * size;
            smokeStack1.weaponDirection = new Vector3(0, 0, 1);
            smokeStack1.owner = owner;
            smokeStack1.ownerObject = this;
            smokeStack1.currentSystem = currentSystem;
            this.Weapons.Add(smokeStack1);

            // The base call runs last, after every field and the Weapons entry have been filled
            // in.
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
