/*
 * Holds a texture together with a name string and a sprite batch, as a plain record with public
 * fields and no behavior.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Security.Permissions;

namespace EmpyreanFrontier
{
	public class InterfaceTextureData
	{
		public Texture2D texture;
		public string name;
		public SpriteBatch sprite;
	}
}
