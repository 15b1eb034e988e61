/*
 * Builds a command-ship portrait button for the units panel, with a hover tooltip, a unit-count
 * label and a panel of twelve module tab buttons. The portrait and its label are linked to the
 * panel's units scroll panel. The portrait's tooltip goes into this panel's own child list, not
 * the button's. The tab panel is laid out against the unit description background but stored as a
 * child of the portrait. Every tab button is also appended to CSModuleButtons, and all the tab
 * texts start as a single space.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        /// <summary>
        /// Each Init call takes the pair of numbers after Sw and Sh as a horizontal and vertical
        /// offset, then a width and height, all as fractions. Each child is placed relative to the
        /// object passed as its parent.
        /// </summary>
        public void InitCommandShipUnitPortrait(
                    string currentInterfaceName,
                    string currentName,
                    Microsoft.Xna.Framework.Content.ContentManager content,
                    Microsoft.Xna.Framework.GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
                    double percentOffsetW, double percentOffsetH,
                    double percentSizeW, double percentSizeH,
                    string filename, InterfaceObject currentParent, InterfaceController currentController,  
             InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {

            InterfaceUnitButton playerUpgrade = new InterfaceUnitButton();
            InterfacePanel playerUpgradeNameBackground = new InterfacePanel();
            InterfacePanel playerUpgradeCostBackGround = new InterfacePanel();


            playerUpgrade = new InterfaceUnitButton();
            // The portrait sits at its parent's origin and takes 15% of its width and 35% of its
            // height. Its parent is this panel, not currentParent.
            playerUpgrade.Init("Game", currentName, content,
                               GraphicsDevice, Sw, Sh,
                               0, 0,
                               0.15,
                              0.35, filename, this, currentController);

            playerUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
            playerUpgrade.visible = true;

            playerUpgrade.hasParentScrollPanel = true;
            // The count label created below gets the same scroll-panel link, so both objects carry
            // the same reference.
            playerUpgrade.parentScrollPanel = unitsScrollPanel;

            playerUpgrade.mouseOverInfo = new InterfacePanel();
            // The negative vertical offset puts the tooltip a quarter-height above its parent's
            // origin. The tooltip starts hidden, and its parent is this panel rather than the
            // button.
            playerUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
                                Sw, Sh, 0.0, -0.25,
                                1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            playerUpgrade.mouseOverInfo.visible = false;

            // This first text panel holds the unit's full name in a gold colour, slightly smaller
            // than the default font size set by Init.
            playerUpgradeNameBackground = new InterfacePanel();
            playerUpgradeNameBackground.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
                                Sw, Sh, 0.3, 0.0,
                                0.75, 1.1, "MM\\BlankPanel", playerUpgrade.mouseOverInfo, currentController);
            playerUpgradeNameBackground.visible = true;
            playerUpgradeNameBackground.hasText = true;
            playerUpgradeNameBackground.fontSize *= 0.975f;
            playerUpgradeNameBackground.objectText = unitFullName;
            playerUpgradeNameBackground.textCentered = false;
            playerUpgradeNameBackground.textColor = new Color(237, 217, 127);
            playerUpgrade.mouseOverInfo.interfaceObjects.Add(playerUpgradeNameBackground);

            // The variable is reused, but the earlier panel is already in the tooltip's list, so
            // that panel is kept. This second panel shows mouseOverDescription in a smaller font
            // of type 2.
            playerUpgradeNameBackground = new InterfacePanel();
            playerUpgradeNameBackground.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
                                Sw, Sh, 0.325, 0.5,
                                .9, 0.7, "MM\\BlankPanel", playerUpgrade.mouseOverInfo, currentController);
            playerUpgradeNameBackground.visible = true;
            playerUpgradeNameBackground.hasText = true;
            playerUpgradeNameBackground.fontSize *= 0.75f;
            playerUpgradeNameBackground.objectText = mouseOverDescription;
            playerUpgradeNameBackground.textCentered = false;
            playerUpgradeNameBackground.fontType = 2;
            playerUpgrade.mouseOverInfo.interfaceObjects.Add(playerUpgradeNameBackground);

            // The tooltip is registered with this panel rather than with the button, even though
            // it is stored as the button's mouseOverInfo.
            interfaceObjects.Add(playerUpgrade.mouseOverInfo);

            playerUpgradeNameBackground = new InterfacePanel();
            // The offset and size of 0.5 place this label in the lower-right quarter of the
            // portrait. Its text starts as a single space.
            playerUpgradeNameBackground.Init("Game", "unitNumber", content, GraphicsDevice,
                                Sw, Sh, 0.5, 0.5,
                                0.5, 0.5, "MM\\BlankPanel",
                                playerUpgrade, currentController);

            playerUpgradeNameBackground.visible = true;
            playerUpgradeNameBackground.hasText = true;
            playerUpgradeNameBackground.fontSize *= 1f;
            playerUpgradeNameBackground.objectText = " ";
            playerUpgradeNameBackground.textCentered = true;
            playerUpgradeNameBackground.textCenteredVert = true;

            playerUpgradeNameBackground.hasParentScrollPanel = true;
            playerUpgradeNameBackground.parentScrollPanel = unitsScrollPanel;

            playerUpgrade.interfaceObjects.Add(playerUpgradeNameBackground);



            InterfacePanel upgradeTabsBackground = new InterfacePanel();
            // This panel's layout parent is unitDescriptionBackground, yet it is added to the
            // portrait's children, so it lives in the portrait's object tree.
            upgradeTabsBackground.Init("Game", "upgradeTabs", content, GraphicsDevice,
                                                Sw, Sh, 0.035, 0.0,
                                              0.904, 1.0, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            upgradeTabsBackground.visible = true;
            playerUpgrade.interfaceObjects.Add(upgradeTabsBackground);

            InterfacePanel tabTitleBackground = new InterfacePanel();
            tabTitleBackground.Init("Game", "upgradeTabs", content, GraphicsDevice,
                                                Sw, Sh, 0, .125, 1, .75,
                                               "MM\\CSLayoutPanel", upgradeTabsBackground, currentController);
            tabTitleBackground.visible = true;
            upgradeTabsBackground.interfaceObjects.Add(tabTitleBackground);

            // The loop lays out two rows of six tabs. For u = 3, x stays 3 and y = 0.65, giving an
            // offset of 0.119 + 0.128 × 3 = 0.503. For u = 9, x becomes 3 and y = 0.05, so tab 9
            // sits in the same column on the upper row. The last column ends at 0.759 + 0.12 =
            // 0.879.
            for (int u = 0; u < 12; u++)
            {
                int x = u;
                if (u >= 6)
                {
                    x -= 6;
                }

                float y = 0.65f;
                if (u >= 6)
                {
                    y = 0.05f;
                }

                InterfaceUnitButton upgrade = new InterfaceUnitButton();

                // The border settings are assigned before Init, so they are already set when Init
                // runs.
                upgrade.usesBorders = true;
                upgrade.borderPercentOfSW = 0.005f;
                upgrade.borderFolder = "B3";

                upgrade.Init("Game", "upgradeTabs", content, GraphicsDevice,
                                              Sw, Sh, 0.119 + (0.128 * x), y,
                                              0.12, 0.3, "MM\\WhiteBar",
                                              upgradeTabsBackground, currentController);

                upgrade.InitButton("MM\\WhiteBar", content);

                upgrade.visible = true;
                // A dark red colour is applied to the white bar texture used as the tab face.
                upgrade.objectColor = new Color(104, 26, 26);
                upgradeTabsBackground.interfaceObjects.Add(upgrade);

                InterfacePanel upgradeIcon = new InterfacePanel();

                // An offset of 0.25 with a width of 0.5 centres the icon horizontally and fills
                // the tab's full height.
                upgradeIcon.Init("Game", "nodeModuleIcon", content, GraphicsDevice,
                                        Sw, Sh, 0.25, 0.0,
                                        0.5, 1, "MM\\WhiteBar",
                                        upgrade, currentController);

                upgradeIcon.visible = true;
                upgrade.interfaceObjects.Add(upgradeIcon);


                upgrade.mouseOverInfo = new InterfacePanel();

                // Each tab's tooltip takes this panel as its layout parent, like the portrait's
                // tooltip. It is hidden at first and is later added to the tab background's list
                // rather than to this panel's.
                upgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
                                    Sw, Sh, 0.0, -0.25,
                                    1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
                upgrade.mouseOverInfo.visible = false;

                InterfacePanel modTitle = new InterfacePanel();
                // The title occupies the right part of the top half of the tooltip and uses the
                // same gold colour as the unit name.
                modTitle.Init("Game", "moduleTitle", content, GraphicsDevice,
                                    Sw, Sh, 0.3, 0.0,
                                    0.7, 0.5, "MM\\BlankPanel",
                                    upgrade.mouseOverInfo, controller);
                modTitle.visible = true;
                modTitle.hasText = true;
                modTitle.fontSize *= 0.975f;
                modTitle.objectText = " ";
                modTitle.textCentered = false;
                modTitle.textCenteredVert = true;
                modTitle.textColor = new Color(237, 217, 127);
                upgrade.mouseOverInfo.interfaceObjects.Add(modTitle);

                modTitle = new InterfacePanel();
                // The description sits below the title in the smaller type-2 font. Like the title,
                // it starts as a single space.
                modTitle.Init("Game", "moduleDescription", content, GraphicsDevice,
                                   Sw, Sh, 0.2, 0.4,
                                   0.8, 0.5, "MM\\BlankPanel",
                                   upgrade.mouseOverInfo, controller);
                modTitle.visible = true;
                modTitle.hasText = true;
                modTitle.fontSize *= 0.75f;
                modTitle.objectText = " ";
                modTitle.textCentered = false;
                modTitle.textCenteredVert = true;
                modTitle.fontType = 2;
                upgrade.mouseOverInfo.interfaceObjects.Add(modTitle);
                upgradeTabsBackground.interfaceObjects.Add(upgrade.mouseOverInfo);
                // CSModuleButtons keeps all twelve tabs in loop order, so index u refers to the
                // tab built for that u.
                CSModuleButtons.Add(upgrade);
            }
            // The portrait is added to this panel only at the end, after its tooltip and all of
            // its children have been built.
            interfaceObjects.Add(playerUpgrade);
        }
    }
}
