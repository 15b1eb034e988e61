/*
 * Draws a progress bar. The filled rectangle is cut from the object's pixel box by percentDone;
 * the object's visible sprites and visible child objects are laid over it, and last come its text
 * and, when it is the controller's active object, a cursor. The fill texture comes from the
 * object's own background sprite, or from the game's texture table at textureID when
 * usingSharedTexture is set. Each layer is drawn in its own Begin/End pair, so later layers paint
 * over earlier ones.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceProgressBar : InterfaceObject
    {
        /// <summary>
        /// When true the bar fills from the bottom edge upward; when false it fills from the left
        /// edge rightward.
        /// </summary>
        public bool verticalProgressBar;

        public override void Draw()
        {
            Vector3 tempDimensions = new Vector3(0, 0, 0);
            // Dividing by the base size here and multiplying back below gives the pixel size
            // again, up to float rounding.
            tempDimensions.X = pixelDimensions.X / baseWidth;
            tempDimensions.Y = pixelDimensions.Y / baseHeight;
            tempDimensions.Z = 1;
            Vector3 tempOffset = new Vector3(pixelOffset.X, pixelOffset.Y, 1);
            Vector3 textureWorldPosition = new Vector3(0, 0, 0);

            //draw background
            Rectangle textureDimensions = new Rectangle();
            textureDimensions.X = (int)(tempOffset.X);
            textureDimensions.Y = (int)(tempOffset.Y);
            if (verticalProgressBar)
            {
                textureDimensions.Width = (int)(tempDimensions.X * baseWidth);
                // Vertical fill keeps the full width, takes percentDone of the height and moves
                // the top down by the unfilled part; with a height of 200 and percentDone 0.25 the
                // rectangle is 50 tall and starts 150 below the top of the box.
                textureDimensions.Height = (int)((tempDimensions.Y * baseHeight) * percentDone);
                textureDimensions.Y += (int)((tempDimensions.Y * baseHeight) * (1 - percentDone));
            }
            else
            {
                textureDimensions.Width = (int)((tempDimensions.X * baseWidth) * percentDone);
                textureDimensions.Height = (int)(tempDimensions.Y * baseHeight);
            }
            // Alpha scales all four colour channels, so the fill fades along with the object.
            Color drawColor = objectColor * alpha;
            if (!usingSharedTexture)
            {
                backgroundSprite.Begin();
                backgroundSprite.Draw(backgroundTexture, textureDimensions, drawColor);
                backgroundSprite.End();
            }
            else
            {
                controller.controllerGame.textureData[textureID].sprite.Begin();
                controller.controllerGame.textureData[textureID].sprite.Draw(controller.controllerGame.textureData[textureID].texture, textureDimensions, drawColor);
                controller.controllerGame.textureData[textureID].sprite.End();
            }

            // Sprites are stretched over the whole box rather than the filled part, and drawn
            // untinted; this also overwrites textureDimensions, which the text placement below
            // reads.
            for (int i = 0; i < interfaceSprites.Count; i++)
            {
                if (interfaceSprites[i].visible)
                {
                    tempDimensions.X = pixelDimensions.X / baseWidth;
                    tempDimensions.Y = pixelDimensions.Y / baseHeight;
                    tempDimensions.Z = 1;
                    tempOffset = new Vector3(pixelOffset.X, pixelOffset.Y, 1);
                    textureDimensions.X = (int)(tempOffset.X);
                    textureDimensions.Y = (int)(tempOffset.Y);
                    textureDimensions.Width = (int)(tempDimensions.X * baseWidth);
                    textureDimensions.Height = (int)(tempDimensions.Y * baseHeight);
                    interfaceSprites[i].sprite.Begin();
                    interfaceSprites[i].sprite.Draw(interfaceSprites[i].texture, textureDimensions, Color.White);
                    interfaceSprites[i].sprite.End();

                }
            }
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].visible)
                {
                    interfaceObjects[i].Draw();
                }
            }
            // The text is placed from textureDimensions as last set: the full box if any sprite
            // was visible, otherwise only the filled part.
            if (hasText)
            {
                // Font scale follows the viewport width; a width of 1920 gives about 5 before
                // multiplying by fontSize.
                float tempFontSize = 0.0026041667f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                tempFontSize *= fontSize;
                //find longest line in text
                //break apart lines, count them, find longest
                int longestCount = 0;
                int longestHardReturn = 0;
                string tempText = objectText;
                //get longest line
                while (longestHardReturn != -1)
                {
                    // Each pass takes the position of the next newline as that line's length,
                    // keeps the largest, and removes the line, the newline and one more character;
                    // for "ab\ncd" it records 2 and leaves "d", which has no newline and ends the
                    // loop.
                    longestHardReturn = tempText.IndexOf("\n", 0);
                    if (longestHardReturn != -1)
                    {
                        if (longestCount < longestHardReturn)
                        {
                            longestCount = longestHardReturn;
                        }
                        if (longestHardReturn + 2 < tempText.Length)
                        {
                            tempText = tempText.Remove(0, longestHardReturn + 2);
                        }
                        else
                        {
                            longestHardReturn = -1;
                        }
                    }
                }
                // With no newline, or a newline only at the very start, the whole text length is
                // used.
                if (longestCount == 0)
                {
                    longestCount = objectText.Length;
                }

                if (textCentered)
                {
                    DisplayText(textureDimensions.X + textureDimensions.Width / 2 - (int)(longestCount * tempFontSize), textureDimensions.Y + textureDimensions.Height / 4);
                    if (controller.activeObject == this)
                    {
                        DisplayCursor(textureDimensions.X + (int)(tempFontSize), textureDimensions.Y + textureDimensions.Height / 4);
                    }
                }
                else
                {
                    // Integer division gives a margin that shrinks as the viewport grows: 19200 /
                    // 1920 and 10800 / 1080 are both 10 pixels.
                    DisplayText(textureDimensions.X + 19200 / controller.controllerGame.graphics.GraphicsDevice.Viewport.Width, textureDimensions.Y + 10800 / controller.controllerGame.graphics.GraphicsDevice.Viewport.Height);
                    if (controller.activeObject == this)
                    {
                        DisplayCursor(textureDimensions.X + (int)(tempFontSize), textureDimensions.Y + 10800 / controller.controllerGame.graphics.GraphicsDevice.Viewport.Height);
                    }
                }
            }
        }
    }
}
