/*
 * Declares, for this part of the options menu class, a button field named resetKeyBindings, a
 * public list of interface objects for key bindings, and an empty constructor.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	public partial class InterfaceOptionsMenu:InterfaceObject {
		InterfaceButton resetKeyBindings=new InterfaceButton();
		public List<InterfaceObject> keyBindingsList=new List<InterfaceObject>();
		public InterfaceOptionsMenu() {

		}
	}
}
