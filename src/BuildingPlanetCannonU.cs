/*
 * Sets up a colony building that carries one planet cannon weapon. Initialize fixes its cost,
 * power, health, model and range, mounts the weapon at a forward offset and then hands off to
 * BuildingModule. Update and Draw only delegate to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class BuildingPlanetCannonU : BuildingModule
    {
        public float miningInterval = 15;
        public float currentMiningTime = 0;


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 17500;
            valueMetal = 17500;
            powerGenerated = 10;
            powerNeeded = 0;

            currentPowerGenerated = 10;
            currentPowerNeeded = 0;

            isColony = true;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\C\\unionPlanetCannonColony");
            glassModel = content.Load<Model>("M\\C\\unionPlanetCannonColonyGlass");
            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1;
            size = 2.5f;
            modelRadius = 8000f;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            // With size 2.5 the offset is (0, 0, -6250), the same point where the weapon is
            // mounted below.
            rallyPoint = initPosition + new Vector3(0, 0, -2500) * size;

            typeOfObject = "planetCannonU";
            maxRange = 350000;
            destination = rallyPoint;

            WeaponPlanetCannon newWeapon = new WeaponPlanetCannon();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            // Uses the same size-scaled offset as the rally point, so the weapon sits where new
            // units gather.
            newWeapon.relativePosition = new Vector3(0,0,-2500) * size;
            newWeapon.weaponDirection = new Vector3(-1, 0, 0);
            // The weapon takes owner as it stands before base.Initialize runs.
            newWeapon.owner = owner;
            newWeapon.ownerObject = this;
            this.Weapons.Add(newWeapon);

            // Runs after the weapon is added, so the base setup already finds it in Weapons.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Assigned after base.Initialize so this value stays in place even if the base call
            // sets the field.
            isNonCombat = false;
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
