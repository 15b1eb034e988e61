/*
 * Holds a Model alongside a type tag that defaults to "null".
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class BuffCircle
    {
        public Model model;
        public string type = "null";
    }
}
