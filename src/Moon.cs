/*
 * Sets up a selectable rocky celestial body with 2,500,000 health and three atmosphere layers
 * sized just above the body, then defers to CelestialBody. Each update advances the three layers
 * and sets the owner to "neutral" whenever no upgrade modules are connected.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class Moon : CelestialBody
    {
        
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            Random altRand = new Random(game1.RandomSeed());

            this.typeOfObject = "moon";

            // Both branches load the same model and zero the atmosphere types; only owner "moon"
            // sets atmosphereStrength to 0.5, otherwise it keeps its prior value.
            if (owner == "moon")
            {
                this.objectModel = content.Load<Model>("M\\Planets\\planetRock1");
                this.atmosphereStrength = 0.5f;
                this.atmosphere.atmosphereType = 0;
                this.clouds1.atmosphereType = 0;
                this.clouds2.atmosphereType = 0;
            }
            else
            {
                this.objectModel = content.Load<Model>("M\\Planets\\planetRock1");
                this.atmosphere.atmosphereType = 0;
                this.clouds1.atmosphereType = 0;
                this.clouds2.atmosphereType = 0;
            }

            maxHealth = 2500000.0f;
            currentHealth = maxHealth;
            modelRadius = 2000.0f;

            healthBarSize = 2.5f;

            isSelectable = true;

            // Uses the size held before base.Initialize runs; a size of 10 gives 350 here.
            this.atmo.Initialize(game1, initPosition, this.size * 35.0f, 2);
            this.atmo.alpha = atmosphereStrength;

            // Alphas are assigned before each layer's own Initialize call.
            this.atmosphere.atmosphereAlpha = atmosphereStrength;
            this.clouds1.atmosphereAlpha = atmosphereStrength;
            this.clouds2.atmosphereAlpha = atmosphereStrength;

            this.atmosphere.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Each layer is a little larger with a higher atmosphereOrder: for size 10 the sizes
            // are 10.05, 10.1 and 10.15, with orders 0, 1 and 2.
            this.atmosphere.size = this.size * 1.005f;
            this.atmosphere.atmosphereOrder = 0;
            this.clouds1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            this.clouds1.size = this.size * 1.010f;
            this.clouds1.atmosphereOrder = 1;
            this.clouds2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            this.clouds2.size = this.size * 1.015f;
            this.clouds2.atmosphereOrder = 2;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            atmosphere.Update(gameTime);
            clouds1.Update(gameTime);
            clouds2.Update(gameTime);

            // Ownership lapses to neutral here, before the base update runs.
            if (this.upgradeConnectingModules.Count == 0)
            {
                owner = "neutral";
            }

            base.Update(gameTime);
        }
    }
}
