/*
 * Declares the scroll panel's child controls and layout settings, and computes the horizontal
 * indent a nested scroll panel adds through its chain of parent scroll panels. Also maps a unit
 * type string to its display name.
 */
using System.IO.Compression;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        public InterfaceButton upArrow = new InterfaceButton();
        public InterfaceButton downArrow = new InterfaceButton();
        public InterfaceButton scrollBar = new InterfaceButton();
        public InterfaceUnitPanel storagePanel = new InterfaceUnitPanel();
        public InterfacePanel borderPanel = new InterfacePanel();
        public InterfacePanel backPanel = new InterfacePanel();
        public InterfacePanel coverPanelT = new InterfacePanel();
        public InterfacePanel coverPanelB = new InterfacePanel();
        public InterfacePanel coverPanelL = new InterfacePanel();
        public InterfacePanel coverPanelR = new InterfacePanel();

        public float coverPanelHeightMultiplier = 1f;

        public float arrowScale = 0.175f;
        public float arrowWidth = 1f;
        public float arrowHeight = 1f;
        public float scrollItemHeight = 0.1f;
        private int numPlanetMaps = 2;
        private int numArcadeModes = 1;
        private int numArcadeBosses = 4;

        private float tempRoundingTolerance = 0.001f;

        /// <summary>
        /// Bundles the values a scroll entry's icon needs: icon and portrait files, name,
        /// description, text color, and maximum health and experience.
        /// </summary>
        public struct ScrollIconInfo
        {
            public string tempIconFile;
            public string tempUnitName;
            public Color tempTextColor;
            public float tempMaxHealth;
            public float tempMaxExp;
            public string tempPortraitFilename;
            public string tempPortraitDescription;
        }
        public List<int> scrollItemList = new List<int>();
        public List<string> scrollTypeList = new List<string>();

        private float scrollItemEdgeMargin = 0.01f;

        public InterfaceUnitPanel imageStoragePanel = new InterfaceUnitPanel();
        public InterfaceObject specialMouseoverPanel = new InterfaceObject();
        public float scrollBarAlpha = 1f;

        public override float GetParentIndents(float inIndent)
        {
            // Scales the indent by what is left after the arrow column plus a 0.025 margin: with
            // arrowWidth 0.1, an input of 0.2 gives 0.2 × 0.875 = 0.175. With the default
            // arrowWidth of 1, the factor is -0.025.
            float tempBonusIndent = inIndent * (1 - (arrowWidth + 0.025f));

            // The parent is asked with an input of 1 so it returns only its own factor. A parent
            // with arrowWidth 0.1 turns 0.175 into about 0.153.
            if (hasParentScrollPanel == true)
            {
                // This multiplies in the parent's factor rather than adding it, so each level of
                // nesting compounds the factor.
                tempBonusIndent *= parentScrollPanel.GetParentIndents(1f);
            }

            return tempBonusIndent;
        }
        public string TranslateType(string inTypeString)
        {
            // Returns the realName of the unit type info that the game's lookup gives for the type
            // string.
            UnitTypeInfo tempUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(inTypeString);
            return tempUnitTypeInfo.realName;
        }
    }
}
