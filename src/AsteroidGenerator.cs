using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /*
     * This is our AsteroidGenerator class.
     * The purpose of this class is to 
     * generate the different asteroid fields.
     */
    public class AsteroidGenerator
    {
        public Game1 systemGame;

        // Reserved for a generic asteroid field at x/y/z; currently does nothing
        public void CreateAsteroidField(Vector3 centerPos, Vector3 radius, float density, float inSizeModifier)
        {
        }

        /*
         * Creates the whole asteroid map within the boundaries of the solar system
         * 
         * prarams:
         * float density        - scales the number of asteroids per system
         * float height         - how tall/wide the asteroid belt is centered around Y = 0
         * float inSizeModifier - modifies the health pool of the asteroids to larger/smaller (1 = default, 2 = 2x default, default = 12,000 health)
         * SolarSystem        - this is the system the asteroids are created in
         */
        public void CreateAsteroidMap(float density, float height, float inSizeModifier, SolarSystem solarSystem)
        {
            float numberOfAsteroids = 0;
            // Example: a 200,000 by 200,000 system at density 1 gives sqrt(200,000) * 10, about
            // 4,472 attempts. The value is a float, so the loop runs up to its ceiling.
            numberOfAsteroids = (float)Math.Sqrt((solarSystem.systemWidth + solarSystem.systemLength) / 2d) * density * 10;

            // A fresh Random is seeded from the game's seed, so the same seed gives the same field
            // layout.
            Random randtemp = new Random(systemGame.RandomSeed());//for asteroid generation, otherwise minerals are placed by the time randomly selected
            Random rand = randtemp;
            bool within = false;
            for (int i = 0; i < numberOfAsteroids; i++)
            {
                Asteroid newAsteroid = new Asteroid();
                //determine it's position randomly
                Vector3 newPosition = new Vector3(0, 0, 0);
                // Random.Next excludes the upper bound, so positions lie in [-width/2, width/2).
                // An odd width loses one unit from the half-width through integer division.
                newPosition.X = rand.Next(-solarSystem.systemWidth / 2, solarSystem.systemWidth / 2);
                // A height below 1 truncates to 0 and gives Next(0, 0), which returns 0, so every
                // asteroid sits on the plane Y = 0.
                newPosition.Y = rand.Next((int)-height, (int)height);
                newPosition.Z = rand.Next(-solarSystem.systemLength / 2, solarSystem.systemLength / 2);

                within = false;
                // Every body is checked even after a hit; finding one overlap is enough to reject
                // the spot.
                for (int k = 0; k < solarSystem.celestialBodies.Count; k++)
                {
                    float distTemp = Vector3.Distance(newPosition, solarSystem.celestialBodies[k].position);
                    // The exclusion zone is twice each body's planetRadius. A rejected spot is not
                    // retried, so the real count falls below numberOfAsteroids.
                    if (distTemp < solarSystem.celestialBodies[k].planetRadius * 2)
                    {
                        within = true;
                    }
                }

                if (within == false)
                {
                    //determine it's initial rotation randomly
                    Vector3 newRotation = new Vector3(0, 0, 0);
                    newRotation.X = (float)(rand.NextDouble() * 360);
                    newRotation.Y = (float)(rand.NextDouble() * 360);
                    newRotation.Z = (float)(rand.NextDouble() * 360);


                    // r is in 0..99. Below 75 is the small band (75%), 75 to 94 is the middle band
                    // (20%), and 95 and up is the large band (5%).
                    int r = rand.Next(0, 100);
                    //determines what size the asteroid is

                    int baseSize = 2500;
                    // The bands are fractions of (max - 2500), not of max. With modifier 1 the
                    // difference is 9500, giving layer2 4750, layer3 6333 and layer4 7127, so no
                    // asteroid here reaches 12000.
                    int maxSize = Math.Max(baseSize, (int)(12000 * inSizeModifier));
                    int difference = maxSize - baseSize;
                    int layer2 = Math.Max(baseSize, difference / 2);
                    int layer3 = Math.Max(layer2, (int)(difference / 1.5));
                    // Each band is held at or above the one below it, so every range stays
                    // ascending for small modifiers. A modifier of 1 is unaffected.
                    int layer4 = Math.Max(layer3, (int)(difference / 1.333));

                    if (r < 75)
                    {
                        newAsteroid.maxHealth = rand.Next(baseSize, layer2);
                    }
                    else if (r < 95)
                    {
                        newAsteroid.maxHealth = rand.Next(layer2, layer3);
                    }
                    else
                    {
                        newAsteroid.maxHealth = rand.Next(layer3, layer4);
                    }
                    // Health must be set before Initialize, because Asteroid.Initialize derives
                    // size from currentHealth.
                    newAsteroid.currentHealth = newAsteroid.maxHealth;


                    // The last argument is passed as objectID and is drawn from 0..3.
                    newAsteroid.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, newPosition, newRotation, rand.Next(0, 4));

                    newAsteroid.currentSystem = solarSystem;
                    bool placed = false;
                    // The result of insert is not checked, so an asteroid the quad tree rejects is
                    // simply dropped.
                    placed = solarSystem.objectQuadTree.insert(newAsteroid);
                }
            }
        }

        // Creates an asteroid belt given these parameters
        /*
         * radius      - how big the asteroid belt radius is
         * width       - dimensions of how wide the asteroid belt is
         * density     - given on a 0.1 to 5 scale, .1 being the lowest to 5 being the highest 
         * centerPos   - x/y/z of where inside the map we'd like the asteroid belt centered on
         * inSizeModifier - modifies the health pool of the asteroids to larger/smaller (1 = default, 2 = 2x default, default = 12,000 health)
         * SolarSystem - what solar system you want the asteroids belt to be in
         */
        public void CreateAsteroidBelt(float radius, int width, float density, Vector3 centerPos, float inSizeModifier,  SolarSystem solarSystem)
        {
            float numberOfAsteroids = 0;
            // The count comes from the belt radius alone, and the outer j loop repeats it four
            // times. Example: radius 1,000,000 at density 1 gives 1000 * 10 = 10,000 per pass, so
            // 40,000 in total.
            numberOfAsteroids = (float)Math.Sqrt(radius / 1) * density * 10;

            Random randtemp = new Random(systemGame.RandomSeed());//for asteroid generation, otherwise minerals are placed by the time randomly selected
            Random rand = randtemp;
            for (int j = 1; j <= 4; j++)
            {
                for (int i = 0; i < numberOfAsteroids; i++)
                {
                    Asteroid newAsteroid = new Asteroid();
                    //determine it's position randomly
                    Vector3 newPosition = new Vector3(0, 0, 0);
                    // This gives an angle in [0, 2π): 314158 * 0.00002 is about 6.283. The step is
                    // 0.00002 rad.
                    float newRadians = rand.Next(0, 314159);
                    newRadians *= (float)0.00002;

                    // The radial spread per pass is width/1, width/1.75, width/3 and width/3.
                    // Later passes cluster nearer the ring radius.
                    float scalingWidth = j;

                    if(j == 4)
                        scalingWidth = 3;

                    if (j == 2)
                        scalingWidth = 1.75f;

                    newPosition.X = (float)((radius + rand.Next((int)-(width / scalingWidth), (int)(width / scalingWidth))) * Math.Cos(newRadians));
                    // The vertical half-extent is min(width, 90000) divided by (5 - j), so it is
                    // 1/4, 1/3, 1/2 and 1/1 across the passes. The last pass is the thickest.
                    float upperLimitY = 90000;
                    if (upperLimitY > width)
                        upperLimitY = width;
                    newPosition.Y = rand.Next((int)(-upperLimitY / (5 - j)), (int)(upperLimitY / (5 - j)));

                    // After the Y spread, pass 4 is squashed to 75% and the other passes to 90%.
                    if (j == 4)
                        newPosition.Y = newPosition.Y * 0.75f;
                    else
                        newPosition.Y = newPosition.Y * 0.9f;

                    // X and Z take separate radial offsets, so a point is not exactly on one
                    // radius. It lies within the ± band on each axis.
                    newPosition.Z = (float)((radius + rand.Next((int)-(width / scalingWidth), (int)(width / scalingWidth))) * Math.Sin(newRadians));

                    // Positions are built around the origin and then shifted to the belt center.
                    newPosition = newPosition + centerPos;

                    //determine it's initial rotation randomly
                    Vector3 newRotation = new Vector3(0, 0, 0);
                    newRotation.X = (float)(rand.NextDouble() * 360);
                    newRotation.Y = (float)(rand.NextDouble() * 360);
                    newRotation.Z = (float)(rand.NextDouble() * 360);


                    int r = rand.Next(0, 100);
                    //determines what size the asteroid is


                    int baseSize = 2500;
                    // The band thresholds match CreateAsteroidMap. With modifier 1: 4750, 6333 and
                    // 7127.
                    int maxSize = Math.Max(baseSize, (int)(12000 * inSizeModifier));
                    int difference = maxSize - baseSize;
                    int layer2 = Math.Max(baseSize, difference / 2);
                    int layer3 = Math.Max(layer2, (int)(difference / 1.5));
                    int layer4 = Math.Max(layer3, (int)(difference / 1.333));

                    if (r < 75)
                    {
                        newAsteroid.maxHealth = rand.Next(baseSize, layer2);
                    }
                    else if (r < 95)
                    {
                        newAsteroid.maxHealth = rand.Next(layer2, layer3);
                    }
                    else
                    {
                        newAsteroid.maxHealth = rand.Next(layer3, layer4);
                        // This applies only to the 5% large band on the fourth pass, which redraws
                        // health in [layer4, maxSize). These are the only asteroids that can
                        // approach maxSize.
                        if (j >= 4)
                            newAsteroid.maxHealth = rand.Next(layer4, maxSize);
                    }
                    newAsteroid.currentHealth = newAsteroid.maxHealth;


                    newAsteroid.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, newPosition, newRotation, rand.Next(0, 4));

                    newAsteroid.currentSystem = solarSystem;
                    bool placed = false;
                    placed = solarSystem.objectQuadTree.insert(newAsteroid);
                }
            }
        }



        public void CreateScrapBelt(float radius, int width, float density, float inHeightModifier, Vector3 centerPos, SolarSystem solarSystem)
        {
            float numberOfScrap = 0;
            // As with the asteroid belt, the count is sqrt(radius) * density * 10 per pass, over
            // four passes.
            numberOfScrap = (float)Math.Sqrt(radius / 1) * density * 10;

            Random randtemp = new Random(systemGame.RandomSeed());//for asteroid generation, otherwise minerals are placed by the time randomly selected
            Random rand = randtemp;

            for (int j = 1; j <= 4; j++)
            {
                for (int i = 0; i < numberOfScrap; i++)
                {
                    ScrapMetal newScrap = new ScrapMetal();
                    //determine it's position randomly
                    Vector3 newPosition = new Vector3(0, 0, 0);
                    float newRadians = rand.Next(0, 314159);
                    newRadians *= (float)0.00002;

                    float scalingWidth = j;

                    if (j == 4)
                        scalingWidth = 3;

                    if (j == 2)
                        scalingWidth = 1.75f;

                    newPosition.X = (float)((radius + rand.Next((int)-(width / scalingWidth), (int)(width / scalingWidth))) * Math.Cos(newRadians));
                    // The vertical spread here is a fixed ±125000/(5 - j), independent of width:
                    // ±31250, ±41666, ±62500 and ±125000.
                    newPosition.Y = rand.Next((int)-125000 / (5 - j), (int)125000 / (5 - j));

                    if (j == 4)
                        newPosition.Y = newPosition.Y * 0.80f;

                    // The Y ranges above stay below 125000, so this branch is not reached with the
                    // current values. If width were under 275000, width / 275000 would be integer
                    // 0 and would cause a division by zero.
                    if (newPosition.Y > 275000)
                        newPosition.Y = newPosition.Y / (width / 275000);

                    newPosition.Z = (float)((radius + rand.Next((int)-(width / scalingWidth), (int)(width / scalingWidth))) * Math.Sin(newRadians));
                    // The final Y is a quarter of the spread times inHeightModifier. A modifier of
                    // 0 flattens the belt onto the center plane.
                    newPosition.Y = newPosition.Y / 4;
                    newPosition.Y = newPosition.Y * inHeightModifier;

                    newPosition = newPosition + centerPos;

                    //determine it's initial rotation randomly
                    Vector3 newRotation = new Vector3(0, 0, 0);
                    newRotation.X = (float)(rand.NextDouble() * 360);
                    newRotation.Y = (float)(rand.NextDouble() * 360);
                    newRotation.Z = (float)(rand.NextDouble() * 360);


                    // This draw is unused, but it advances the random sequence. Removing it would
                    // change every later value for a given seed.
                    int r = rand.Next(0, 100);

                    //scrap hulk belt
                    newScrap.maxHealth = rand.Next(2500, 3000);
                    // Scrap health is fixed to 2500..2999 whatever the width or density.
                    newScrap.currentHealth = newScrap.maxHealth;

                    newScrap.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, newPosition, newRotation, rand.Next(0, 4));
                    newScrap.currentSystem = solarSystem;
                    bool placed = false;
                    placed = solarSystem.objectQuadTree.insert(newScrap);
                }
            }
        }
    }
}
