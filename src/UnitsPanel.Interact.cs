using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
		/// <summary>
		/// The bounds test is strict, so a mouse exactly on the panel's edge counts as outside;
		/// base.Interact runs on every call, whether or not the mouse is over the panel.
		/// </summary>
		public override void Interact(double mX, double mY, bool mL, bool mR)
		{
			// If the interface object is visible and the mouse is over it
			if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
			{
				// Loop through the child objects of this interface container
				for (int h = 0; h < interfaceObjects.Count; h++)
				{
					if (interfaceObjects[h].visible == true)
					{
					}
				}
			}

			// Call the interface base interact function
			base.Interact(mX, mY, mL, mR);
		}
	}
}
