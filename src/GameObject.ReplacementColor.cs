/*
 * Works out orientation angles toward a destination and picks a team tint colour for a game
 * object. SetAllDirectionsToDest takes the position-minus-destination vector and turns it into
 * three angles, one per coordinate plane, each wrapped into [0, 2π) and stored in
 * directionRadians. GetReplacementColorV chooses a colour by faction and team. Neutral objects get
 * gray, objects of the "player" faction get the player colour, and others get the ally or enemy
 * colour from gameSettings. Colours come back as 0–255 channel values in a Vector3.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        public void SetAllDirectionsToDest()
        {
            // The difference is position minus destination, so dir points from the destination
            // back toward the object, and all three angles describe that vector.
            Vector3 dir = Vector3.Subtract(position, destination);
            dir.Normalize();
            // The direction field is normalized in place as a side effect; none of the angles
            // below read it.
            direction.Normalize();

            // Yaw in the X/Z plane, with Z negated. For example, dir (0,0,1) gives Atan2(-1,0) =
            // -π/2, which the wrap below turns into 3π/2.
            float off = (float)Math.Atan2(-dir.Z, dir.X); //z,x for flat
            // Atan2 returns values in [-π, π], so in practice only the negative case changes the
            // value, and it needs one 2π step.
            while (off >= Math.PI * 2)
                off -= (float)Math.PI * 2;
            while (off < 0)
                off += (float)Math.PI * 2;
            directionRadians.Y = off;

            // Angle in the Y/Z plane, with Z again negated, stored as the X rotation.
            off = (float)Math.Atan2(-dir.Z, dir.Y);
            while (off >= Math.PI * 2)
                off -= (float)Math.PI * 2;
            while (off < 0)
                off += (float)Math.PI * 2;
            directionRadians.X = off;

            // Angle in the X/Y plane, stored as the Z rotation. It uses dir.Y directly, with no
            // negation.
            off = (float)Math.Atan2(dir.Y, dir.X);
            while (off >= Math.PI * 2)
                off -= (float)Math.PI * 2;
            while (off < 0)
                off += (float)Math.PI * 2;
            directionRadians.Z = off;
        }

        public Vector3 GetReplacementColorV(Game1 game, PlayerData inPData)
        {
            // White stays the result whenever a setting string matches none of the names below. A
            // white result then becomes (255,255,255).
            Color tempC = Microsoft.Xna.Framework.Color.White;
            Vector3 c = new Vector3(255, 255, 255);
            // Neutral faction returns early, so no setting or team check applies to it.
            if (inPData.factionName == "neutral")
            {
                c = new Vector3(128, 128, 128); //gray
                return c;
            }
            if (inPData.factionName == "player")
            {
                // The names are compared exactly and are case-sensitive, so a value like "red"
                // falls through to white.
                if (game.gameSettings.colorReplacementPlayer == "Red")
                {
                    tempC = Microsoft.Xna.Framework.Color.Red;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Blue")
                {
                    tempC = Microsoft.Xna.Framework.Color.Blue;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Yellow")
                {
                    tempC = Microsoft.Xna.Framework.Color.Yellow;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Green")
                {
                    tempC = Microsoft.Xna.Framework.Color.Green;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Orange")
                {
                    // Some names map to nearby named colours: Orange gives OrangeRed, Purple gives
                    // Indigo, and Pink gives HotPink.
                    tempC = Microsoft.Xna.Framework.Color.OrangeRed;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Purple")
                {
                    tempC = Microsoft.Xna.Framework.Color.Indigo;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Cyan")
                {
                    tempC = Microsoft.Xna.Framework.Color.Cyan;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Pink")
                {
                    tempC = Microsoft.Xna.Framework.Color.HotPink;
                }
            }
            else
            {
                // A non-player object counts as an ally when any "player"-faction entry in
                // level1.players shares its team. The loop keeps scanning after a match, which
                // does not change the outcome.
                bool foundAlly = false;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // Team 0 never makes an ally, so objects on team 0 always take the enemy
                    // colour.
                    if (game.level1.players[i].factionName == "player" && game.level1.players[i].team == inPData.team && inPData.team != 0)
                    {
                        foundAlly = true;
                    }
                }

                if (foundAlly)
                {
                    if (game.gameSettings.colorReplacementAlly == "Red")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Blue")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Yellow")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Green")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Orange")
                    {
                        tempC = Microsoft.Xna.Framework.Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Purple")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Cyan")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Pink")
                    {
                        tempC = Microsoft.Xna.Framework.Color.HotPink;
                    }
                }
                else
                {
                    // This branch covers every non-neutral, non-player object without an allied
                    // player entry.
                    if (game.gameSettings.colorReplacementEnemy == "Red")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Blue")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Yellow")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Green")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Orange")
                    {
                        tempC = Microsoft.Xna.Framework.Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Purple")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Cyan")
                    {
                        tempC = Microsoft.Xna.Framework.Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Pink")
                    {
                        tempC = Microsoft.Xna.Framework.Color.HotPink;
                    }
                }
            }

            // Color channels are bytes, so the vector holds 0–255 values, not the 0–1 range. For
            // example, OrangeRed gives (255,69,0).
            c = new Vector3(tempC.R, tempC.G, tempC.B);
            return c;
        }

    }
}
