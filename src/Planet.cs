/*
 * Sets up a planet whose planetType picks the model and atmosphere style, then configures three
 * atmosphere shells and the atmo effect before the CelestialBody base initialization. Types 0, 1
 * and any other value share the same layer settings and differ only in model and strength. Type 2
 * is a gas giant with different layer types, faster and opposing cloud rotation, a different last
 * atmo argument and an added ring object. Update keeps the planet at full health and advances the
 * three shells before the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class Planet : CelestialBody
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "planet";
            // planetType, atmosphere, clouds1, clouds2 and atmo are read here, so they must
            // already be set or created before Initialize is called.
            if (planetType == 0)
            {
                objectModel = content.Load<Model>("M\\planet1");
                atmosphereStrength = .5F;
                atmosphere.atmosphereType = 0;
                clouds1.atmosphereType = 0;
                clouds2.atmosphereType = 0;
                atmosphere.rotationSpeed = 3F;
                clouds1.rotationSpeed = 2F;
                clouds2.rotationSpeed = 1F;
                // The atmo effect gets size * 35 as its third argument, so a planet of size 100
                // passes 3500.
                atmo.Initialize(game1, initPosition, size * 35, 2);
            }
            else if (planetType == 1)
            {
                objectModel = content.Load<Model>("M\\Planets\\planetRock1");
                atmosphereStrength = .25F;
                atmosphere.atmosphereType = 0;
                clouds1.atmosphereType = 0;
                clouds2.atmosphereType = 0;
                atmosphere.rotationSpeed = 3F;
                clouds1.rotationSpeed = 2F;
                clouds2.rotationSpeed = 1F;
                atmo.Initialize(game1, initPosition, size * 35, 2);
            }
            else if (planetType == 2)
            {
                objectModel = content.Load<Model>("M\\Planets\\planetGasGiant1");
                atmosphereStrength = .1F;
                atmosphere.atmosphereType = 2;
                clouds1.atmosphereType = 3;
                clouds2.atmosphereType = 2;
                atmosphere.rotationSpeed = 10F;
                // The negative speed gives this cloud layer the opposite sign from the other two
                // layers.
                clouds1.rotationSpeed = -15F;
                clouds2.rotationSpeed = 5F;
                atmo.Initialize(game1, initPosition, size * 35, 3);
                planetRings = new PlanetRings();
                planetRings.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // Ring size is set after the rings' Initialize, making them 2.5 times the planet
                // size, drawn at alpha 0.2.
                planetRings.size = size * 2.5F;
                planetRings.objectAlpla = .2F;
            }
            else
            {
                objectModel = content.Load<Model>("M\\rockPlanet1");
                atmosphereStrength = .5F;
                atmosphere.atmosphereType = 0;
                clouds1.atmosphereType = 0;
                clouds2.atmosphereType = 0;
                atmosphere.rotationSpeed = 3F;
                clouds1.rotationSpeed = 2F;
                clouds2.rotationSpeed = 1F;
                atmo.Initialize(game1, initPosition, size * 35, 2);
            }
            maxHealth = 2500000;
            currentHealth = 2500000;
            modelRadius = 2000;
            healthBarSize = 2.5F;
            isSelectable = true;
            // Shared after the branch so that each type's strength reaches the atmo effect and all
            // three shells.
            atmo.alpha = atmosphereStrength;
            atmosphere.atmosphereAlpha = atmosphereStrength;
            clouds1.atmosphereAlpha = atmosphereStrength;
            clouds2.atmosphereAlpha = atmosphereStrength;
            atmosphere.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Sizes are assigned after each shell's Initialize and grow by 0.5% per layer: a
            // planet of size 1000 gives 1005, 1010 and 1015, with atmosphereOrder 0 to 2 matching.
            atmosphere.size = size * 1.005F;
            atmosphere.atmosphereOrder = 0;
            clouds1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            clouds1.size = size * 1.01F;
            clouds1.atmosphereOrder = 1;
            clouds2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            clouds2.size = size * 1.015F;
            clouds2.atmosphereOrder = 2;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Health is restored to maximum on every update, so damage taken between updates never
            // accumulates.
            currentHealth = maxHealth;
            atmosphere.Update(gameTime);
            clouds1.Update(gameTime);
            clouds2.Update(gameTime);
            base.Update(gameTime);
        }
    }      
}
