/*
 * Builds the icon, name, colour, portrait and stat caps that a scroll list shows for one fleet
 * unit, taking them from the unit's type info. Two group types, reinforcements and allies, get
 * their own heading text, icon and red colour. The fields that follow hold the panel's scroll and
 * selection state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// The seven literal defaults are all replaced by the looked-up type info, so the result
        /// depends entirely on what LookupUnitTypeInfo returns for inFleetUnit.type.
        /// </summary>
        public ScrollIconInfo GetScrollIconInfo(CampaignFleetUnit inFleetUnit)
        {
            string tempPortraitFilename = "MM\\BlackBar";
            string tempPortraitDescription = " ";
            string tempIconFile = "IB\\hexPSelectFighter";
            string tempUnitName = "Command Ship";
            Color tempTextColor = new Color(200, 200, 200);
            float tempMaxHealth = 100000;
            float tempMaxExp = 100000;
            UnitTypeInfo tempUnitInfo = controller.controllerGame.LookupUnitTypeInfo(inFleetUnit.type);

            tempIconFile = tempUnitInfo.iconFile;
            tempUnitName = tempUnitInfo.realName;
            tempTextColor = tempUnitInfo.scrollTextColor;
            tempMaxHealth = tempUnitInfo.maxHealth;
            tempMaxExp = tempUnitInfo.maxExp;
            tempPortraitFilename = tempUnitInfo.profileFileUp;
            tempPortraitDescription = tempUnitInfo.shortDescription;

            // For "reinforcements" or "allies", only the icon, heading text and colour (255, 64,
            // 64) change. Health and experience caps are set again to the same type-info values,
            // and the portrait and description stay as looked up.
            if (inFleetUnit.type == "reinforcements")
            {
                tempIconFile = "IB\\hexPSelectCommand";
                tempUnitName = "Reinforcements:";
                tempTextColor = new Color(255, 64, 64);
                tempMaxHealth = tempUnitInfo.maxHealth;
                tempMaxExp = tempUnitInfo.maxExp;
            }
            else if (inFleetUnit.type == "allies")
            {
                tempIconFile = "IB\\hexPSelectCommand";
                tempUnitName = "Allies:";
                tempTextColor = new Color(255, 64, 64);
                tempMaxHealth = tempUnitInfo.maxHealth;
                tempMaxExp = tempUnitInfo.maxExp;
            }

            // Each call returns a new ScrollIconInfo holding the seven chosen values.
            return new ScrollIconInfo()
            {
                tempPortraitFilename = tempPortraitFilename,
                tempPortraitDescription = tempPortraitDescription,
                tempIconFile = tempIconFile,
                tempUnitName = tempUnitName,
                tempTextColor = tempTextColor,
                tempMaxHealth = tempMaxHealth,
                tempMaxExp = tempMaxExp
            };
        }

		private float baseScrollCount;
		private float scrollCount;
		public bool alwaysDisplayScrollBar;
		public InterfaceObject selectedItem;
		public InterfaceObject selectedItemPrevious;
		public double lastMouseY;
		public double lastScrollY;
		public bool fillWithoutScrollBar;
		public bool hasScrollPanel;
		public int scrollBarSide;
		/// <summary>
		/// The current scroll offset, kept alongside its previous value and its minimum and maximum
		/// bounds.
		/// </summary>
		public float scrollPosition;
		public float lastScrollPosition;
		public float maxScrollPosition;
		public float minScrollPosition;
		public bool hasCoverPanels;
    }
}
