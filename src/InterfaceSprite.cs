/*
 * Holds one interface image: its file name, a visibility flag, the batch and texture used to draw
 * it, and a width and height.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceSprite
    {
        public string filename;
        public Boolean visible;
        public SpriteBatch sprite;
        public Texture2D texture;
        public int textureWidth;
        public int textureHeight;
    }
}
