/*
 * Configures a fixed ship-building module of type "FArmor1": it sets its price in credits and
 * metal, says it uses and produces no power, loads a body model and a glass model, and places a
 * rally point. The hardcoded health values are replaced by the max health from
 * game1.LookupUnitTypeInfo for the same type name. Update and Draw only pass through to
 * ShipBuildingModule.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Steamworks;

    public class FModuleArmor1 : ShipBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 20000.0f;
            valueMetal = 40000.0f;
            powerGenerated = 0.0f;
            powerNeeded = 0.0f;
            currentPowerGenerated = 0.0f;
            currentPowerNeeded = 0.0f;
            isBuilding = true;

            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\U\\FArmor1");
            glassModel = content.Load<Model>("M\\B\\U\\FArmor1Glass");
            objectGlassTextureString = "u1";
            // These health numbers are placeholders only: the lookup below overwrites both with
            // unitInfo.maxHealth.
            maxHealth = 225000;
            currentHealth = 225000;
            speed = 1.0f;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            // The rally point is 50000 units along world -Z from the spawn position. It is not
            // rotated by initRotation, so its direction stays the same however the module is
            // turned.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "FArmor1";
            UnitTypeInfo unitInfo;
            // typeOfObject must be set before this lookup, because the name is the key that
            // selects this module's unit data.
            unitInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = unitInfo.maxHealth;
            currentHealth = unitInfo.maxHealth;
            // The module's destination is its own rally point, so it starts with no move order
            // elsewhere.
            destination = rallyPoint;

            // A maxRange of 0 gives the module no attack reach.
            maxRange = 0;
            // base.Initialize comes last, after every field and model is set.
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
