/*
 * Sets up the campaign skirmish map for the fortress-base mission on a partial SolarSystem. It
 * turns fog of war off and places the sun far out along a fixed direction. It derives the system
 * lighting from how large the map is compared with the sun's distance, scatters nebula clusters
 * and scrap belts, and puts every non-neutral faction at tech level 1. Each faction's fleet then
 * spawns at a fixed point chosen by its faction name, and the camera is aimed at the player's
 * fleet.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// The owner parameter is not read here, so placement depends only on each player's
        /// factionName and factionType.
        /// </summary>
        public void InitCampaignSkirmishDestroyFortressBase3(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (2000f * 2500000f) / distanceToSun, 0);

            Vector3 distToSun11 = new Vector3(0.8f, 0.05f, -0.5f);
            distToSun11.Normalize();
            // Sun is built again from a normalized direction (length of (0.8, 0.05, -0.5) is about
            // 0.945), so it sits exactly distanceToSun from the origin. Its size is 5e9 * (2000 /
            // 1.5e8), about 66,667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * distToSun11, (2000f * 2500000f) * (2000f / distanceToSun), 0);

            float suntint = 1f;
            // The ratio is the map's full width over a tenth of the sun's distance (1.5e7). For
            // example, a systemWidth of 3,000,000 gives 6e6 / 1.5e7 = 0.4, and any width of
            // 7,500,000 or more is clamped to 1.
            suntint = (float)(systemWidth * 2) / (distanceToSun * (0.1f)); //use 10 percent of the way to the sun to be pure sunlight.

            if (suntint > 1.0f)
                suntint = 1.0f;



            // The sun-tinted part is added on top of a fixed base. At suntint 1 the diffuse light
            // is (0.745, 0.71, 0.575), and at 0 it stays at the base (0.22, 0.21, 0.2).
            systemLight = (new Vector3(0.525f, 0.5f, 0.375f) * suntint) + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = (new Vector3(0.1f, 0.1f, 0.1f) * suntint) + new Vector3(0.1f, 0.1f, 0.1f);
            systemCloudColor = new Vector3(0.15f, 0.125f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.3f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            // 300000 * index - 150000 yields offsets of -150000 or +150000 per axis. With one X
            // step and two Z steps, this block centres clusters at (-1700000, -450000, -200000)
            // and (-1700000, -450000, 100000). Each centre gets one call with final argument 1 and
            // one with 0.
            for (int UG1 = 0; UG1 < 1; UG1++)
            {
                for (int UG2 = 0; UG2 < 2; UG2++)
                {
                    Vector3 UG7 = new Vector3(-550000f, -450000f, -50000f);
                    UG7.X -= 1000000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000f, 7500f), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000f, 7500f), 6, 1f, 0);
                }
            }

            // The same pattern shifted in Z gives centres (-1800000, -450000, 600000) and
            // (-1800000, -450000, 900000).
            for (int UG1 = 0; UG1 < 1; UG1++)
            {
                for (int UG2 = 0; UG2 < 2; UG2++)
                {
                    Vector3 UG7 = new Vector3(-650000f, -450000f, 750000f);
                    UG7.X -= 1000000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000f, 7500f), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000f, 7500f), 6, 1f, 0);
                }
            }

            // Here X takes two steps and Z one, placing two smaller clusters (extent 100000 x
            // 50000 x 100000) at (-1200000, -50000, -700000) and (-900000, -50000, -700000), with
            // final argument 0 only.
            for (int UG1 = 0; UG1 < 2; UG1++)
            {
                for (int UG2 = 0; UG2 < 1; UG2++)
                {
                    Vector3 UG7 = new Vector3(-50000f, -50000f, -550000f);
                    UG7.X -= 1000000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000f, 3500f), 6, 1f, 0);
                }
            }


            // The base point becomes (-750000, -200000, 650000), so the two centres are at X
            // -900000 and -600000 with Z 500000.
            for (int UG1 = 0; UG1 < 2; UG1++)
            {
                for (int UG2 = 0; UG2 < 1; UG2++)
                {
                    Vector3 UG7 = new Vector3(650000f, -200000f, 650000f);
                    UG7.X -= 1400000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(5000f, 6500f), 6, 1f, 1);
                }
            }


            // The base point becomes (-350000, -150000, 50000), giving centres at X -500000 and
            // -200000 with Z -100000.
            for (int UG1 = 0; UG1 < 2; UG1++)
            {
                for (int UG2 = 0; UG2 < 1; UG2++)
                {
                    Vector3 UG7 = new Vector3(650000f, -150000f, 50000f);
                    UG7.X -= 1000000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 6, 1f, 1);
                }
            }


            // The base point becomes (-50000, -150000, 550000), giving centres at X -200000 and
            // 100000 with Z 400000.
            for (int UG1 = 0; UG1 < 2; UG1++)
            {
                for (int UG2 = 0; UG2 < 1; UG2++)
                {
                    Vector3 UG7 = new Vector3(650000f, -150000f, 550000f);
                    UG7.X -= 700000;

                    Vector3 UG3 = new Vector3(300000 * UG1 - 150000, 0, 300000 * UG2 - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, UG7 + UG3, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000f, 4500f), 6, 1f, 1);
                }
            }



            //add scrap belts / asteroid fields:
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(100000, -35000, -100000), this);

            // These two belts share Y and Z and sit only 100000 apart in X, so they form one wider
            // debris region near (850000, -35000, -800000).
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(800000, -35000, -800000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000f, 75000, 0.01f, 1.0f, new Vector3(900000, -35000, -800000), this);





            // Players whose factionName is "neutral" keep their existing tech level; all others
            // are set to 1.
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionName != "neutral")
                {
                    game1.level1.players[j].techLevel = 1;
                }
            }
            Random rng = new Random(game1.RandomSeed());
            Vector3 squadCornerQuad13 = new Vector3(1.25f * 1000000, 0f, 0f);
            int playersCount15 = game1.level1.players.Count;
            for (int j = 0; j < game1.level1.players.Count; j++)
            {
                if (game1.level1.players[j].factionType == "observer" && j == 1) //ignore second observer since it must have (and often does) have the same goodID (and therefore the same coordinates)
                {
                    playersCount15--;
                }
            }


            // Each non-neutral player gets one fleet at a fixed point on the Y = 0 plane: enemy1
            // at X -2000000, ally1 at X +2000000, and any other faction at (1000000, 0, -1200000).
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == "enemy1")
                {
                    squadCornerQuad13.X = 1.6f * 1000000 * (float)Math.Cos(Math.PI / 2.0f);
                    squadCornerQuad13.Y = 0;
                    squadCornerQuad13.Z = 1.6f * 1000000 * (float)Math.Sin(Math.PI / 2.0f);

                    // These direct assignments replace the X and Z computed just above, and Y
                    // stays 0 from that step.
                    squadCornerQuad13.X = -2000000.0f;
                    squadCornerQuad13.Z = 0;

                    // The same vector is passed for both position arguments, with an angle of 0
                    // radians.
                    AddRogueFleetUnits(game1.level1.players[i], squadCornerQuad13, squadCornerQuad13, (float)(Math.PI * 0f));
                }
                else if (game1.level1.players[i].factionName == "ally1")
                {
                    squadCornerQuad13.X = 0.6f * systemWidth * (float)Math.Cos(Math.PI * 0.75f);
                    squadCornerQuad13.Y = 0;
                    squadCornerQuad13.Z = 0.6f * systemWidth * (float)Math.Sin(Math.PI * 0.75f);

                    squadCornerQuad13.X = 2000000.0f;
                    squadCornerQuad13.Z = 0;

                    AddRogueFleetUnits(game1.level1.players[i], squadCornerQuad13, squadCornerQuad13, (float)(Math.PI * 0f));
                }
                else if (game1.level1.players[i].factionName != "neutral")
                {
                    squadCornerQuad13.X = 0.4f * systemWidth * (float)Math.Cos(-Math.PI / 2d);
                    squadCornerQuad13.Y = 0;
                    squadCornerQuad13.Z = 0.4f * systemWidth * (float)Math.Sin(-Math.PI / 2d);

                    squadCornerQuad13.X = 1000000.0f;
                    squadCornerQuad13.Z = -1200000.0f;

                    // Factions other than enemy1 and ally1 are placed with an angle of PI / 2
                    // radians instead of 0.
                    AddRogueFleetUnits(game1.level1.players[i], squadCornerQuad13, squadCornerQuad13, (float)(Math.PI * 0.5f));

                    if (game1.level1.players[i].factionName == "player")
                    {
                        // Vector3 is a struct, so lookAtPoint receives a copy of the spawn point,
                        // and later loop iterations that overwrite squadCornerQuad13 do not move
                        // it.
                        systemGame.lookAtPoint = squadCornerQuad13;
                    }
                }
            }
        }
    }
}
