/*
 * Adds one public and one private boolean field to this partial panel class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier {
    public partial class UnitsPanel : InterfaceObject {
        public bool resetUpgradeTabs;
        private bool showUpgradesView;
    }
}
