/*
 * Plain panel type adding no members to InterfaceObject, used elsewhere for images and text.
 */
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfacePanel : InterfaceObject
    {
    }
}
