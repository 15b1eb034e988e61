/*
 * Holds a position, a three-axis size and an alpha value as public fields, with no behavior of its
 * own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    public class ObjectQuadData
    {
        public Vector3 position;
        public Vector3 size;
        public float alpha;
    }
}
