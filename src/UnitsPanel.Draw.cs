/*
 * Declares the shared fields of this part of the units panel: the module buttons list, scroll
 * panels, a red panel, two switch buttons and a starting vertical offset. Its DrawUnitsPanel
 * override has an empty body, so calling it on this class does nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
        }
        public List<InterfaceUnitButton> CSModuleButtons = new List<InterfaceUnitButton>();	
        /// <summary>
        /// Vertical offset of 0.27, a fraction in the same percentage scheme as the other layout
        /// values.
        /// </summary>
        private float firstOffsetY = 0.27f;
        private InterfaceScrollPanel unitsScrollPanel = new InterfaceScrollPanel();
        private InterfaceScrollPanel upgradesScrollPanel = new InterfaceScrollPanel();
        private InterfacePanel enemyRedPanel = new InterfacePanel();

        private InterfaceButton upgradesSwitchButton = new InterfaceButton();
        private InterfaceButton infoSwitchButton = new InterfaceButton();
        public UnitsPanel() { }
    }
}
