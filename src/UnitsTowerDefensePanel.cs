/*
 * Builds and drives the tower-build panel of tower defense mode. Init lays out a dark background,
 * a "Towers" header across the top quarter and a toggle panel below it. InitActionPortrait then
 * adds one toggle button for each tower type (scrap, gatling, plasma, wave), each with a hover
 * tooltip showing name, description and cost. Update shows the panel only while the visible solar
 * system is of type "tower defense" and no selected object can be found, and copies that
 * visibility to the game's 3D cursor flag. DrawUnitsPanel lays the unlocked tower buttons side by
 * side and sizes the 3D placement cursor from whichever visible button is pressed.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class UnitsTowerDefensePanel : InterfaceObject
    {
        /// <summary>
        /// Children are placed with offsets and sizes given as fractions of this panel.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, 
             double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            InterfacePanel unitsBackground = new InterfacePanel();
            // The background fills the whole panel (0, 0, 1, 1).
            unitsBackground.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            unitsBackground.visible = true;
            unitsBackground.alpha = 1.0f;
            interfaceObjects.Add((InterfaceObject)unitsBackground);

            InterfacePanel currentUnitsPanel = new InterfacePanel();
            currentUnitsPanel = new InterfacePanel();
            // The header spans the full width and the top 25% of the height. It carries the name
            // "unitsBackground" like the background, so DrawUnitsPanel's show-by-name pass makes
            // it visible too.
            currentUnitsPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.25, "MM\\BlankExtraWideButtonUp", this, currentController);
            currentUnitsPanel.visible = true;
            currentUnitsPanel.hasText = true;
            currentUnitsPanel.fontSize *= 1.25f;
            currentUnitsPanel.objectText = "Towers";
            currentUnitsPanel.textCentered = true;
            currentUnitsPanel.textCenteredVert = true;
            currentUnitsPanel.textColor = new Color(237, 217, 127, 255);
            interfaceObjects.Add((InterfaceObject)currentUnitsPanel);

            towerTogglePanel = new InterfaceTogglePanel();
            // The toggle panel starts 5% in and a quarter of the way down, and fills 90% of the
            // width and the lower 75% of the height.
            towerTogglePanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.05, 0.25, 0.9, 0.75, "MM\\BlankPanel", this, currentController);
            towerTogglePanel.visible = true;
            towerTogglePanel.allowDeselection = true;
            towerTogglePanel.allowMultiSelection = false;
            interfaceObjects.Add((InterfaceObject)towerTogglePanel);

            // The second argument becomes the button's name. DrawUnitsPanel matches the unlock
            // list and the cursor settings on these exact strings, so a new tower type must use
            // the same name in all three places. The last argument is the cost text, shown as
            // "Cost: 5000 credits".
            InitActionPortrait("Game", "scrap", content, GraphicsDevice, Sw, Sh,
                            0, 0, 1, 1, "HexP\\hexScrapTurretUp", "HexP\\hexScrapTurretDown", this, currentController, towerTogglePanel, "Scrap Recycling Center", "-collects scrap metal from destroyed ships for credits", "5000");

            InitActionPortrait("Game", "gatling", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1, "HexP\\hexGatlingTurretUp", "HexP\\hexGatlingTurretDown", this, currentController, towerTogglePanel, "Gatling Laser", "-Strong against small fighters", "10000");

            InitActionPortrait("Game", "plasma", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1, "HexP\\hexPlasmaCannonUp", "HexP\\hexPlasmaCannonDown", this, currentController, towerTogglePanel, "Plasma Cannon", "-Strong against large frigates", "10000");

            InitActionPortrait("Game", "wave", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1, "HexP\\hexWaveTurretUp", "HexP\\hexWaveTurretDown", this, currentController, towerTogglePanel, "Wave Cannon", "-Deals Area of Effect damage in a line", "30000");

        }

        /// <summary>
        /// Creates one tower button inside the toggle panel given as unitDescriptionBackground. The
        /// button has a hidden tooltip panel parented to this panel, holding a dark backing, the
        /// full name, the description and the cost. An empty text overlay sits in the button's
        /// lower-right quarter. The button is 1/5 of the toggle panel wide until DrawUnitsPanel
        /// sets its slot.
        /// </summary>
        public void InitActionPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
             double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, string filename2, InterfaceObject currentParent, InterfaceController currentController,
            InterfaceTogglePanel unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceToggleButton unit2Stance = new InterfaceToggleButton();
            InterfacePanel buttonMouseOverInfo = new InterfacePanel();
            InterfacePanel otherText = new InterfacePanel();
            unit2Stance = new InterfaceToggleButton();
            unit2Stance.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 1.0 / 5.0, 1.0, filename, (InterfaceObject)unitDescriptionBackground, currentController);
            unit2Stance.InitButton(filename2, content);
            unit2Stance.visible = true;
            unit2Stance.mouseOverInfo = new InterfacePanel();
            // The negative vertical offset puts the tooltip in a strip a quarter of this panel's
            // height, just above its top edge. It starts hidden.
            unit2Stance.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                "MM\\WhiteBar", (InterfaceObject)this, currentController);
            unit2Stance.mouseOverInfo.visible = false;
            unit2Stance.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);
            InterfacePanel smoothingPanel = new InterfacePanel();
            // The backing fills the whole tooltip and is its first child, so the text panels added
            // after it sit on top of it.
            smoothingPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
                "MM\\MenuPanel3Dark", (InterfaceObject)unit2Stance.mouseOverInfo, currentController);
            smoothingPanel.visible = true;
            unit2Stance.mouseOverInfo.interfaceObjects.Add(smoothingPanel);
            buttonMouseOverInfo = new InterfacePanel();
            buttonMouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1,
                "MM\\BlankPanel", (InterfaceObject)unit2Stance.mouseOverInfo, currentController);
            buttonMouseOverInfo.visible = true;
            buttonMouseOverInfo.hasText = true;
            buttonMouseOverInfo.fontSize *= 0.975f;
            buttonMouseOverInfo.objectText = unitFullName;
            buttonMouseOverInfo.textCentered = false;
            buttonMouseOverInfo.textColor = new Color(237, 217, 127, 255); ;
            unit2Stance.mouseOverInfo.interfaceObjects.Add((InterfaceObject)buttonMouseOverInfo);
            // The variable is reused for each text block. Each instance is added to the tooltip
            // before being replaced, so all three stay in its child list.
            buttonMouseOverInfo = new InterfacePanel();
            buttonMouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.70,
                "MM\\BlankPanel", (InterfaceObject)unit2Stance.mouseOverInfo, currentController);
            buttonMouseOverInfo.visible = true;
            buttonMouseOverInfo.hasText = true;
            buttonMouseOverInfo.fontSize *= 0.75f;
            buttonMouseOverInfo.objectText = mouseOverDescription;
            buttonMouseOverInfo.textCentered = false;
            buttonMouseOverInfo.fontType = 2;

            unit2Stance.mouseOverInfo.interfaceObjects.Add((InterfaceObject)buttonMouseOverInfo);
            buttonMouseOverInfo = new InterfacePanel();
            // The cost text starts at the tooltip's horizontal middle, on the same row as the
            // description.
            buttonMouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.70,
                "MM\\BlankPanel", (InterfaceObject)unit2Stance.mouseOverInfo, currentController);
            buttonMouseOverInfo.visible = true;
            buttonMouseOverInfo.hasText = true;
            buttonMouseOverInfo.fontSize *= 0.75f;
            buttonMouseOverInfo.objectText = "Cost: " + unitPortraitDescription + " credits";
            buttonMouseOverInfo.textCentered = false;
            buttonMouseOverInfo.fontType = 2;
            unit2Stance.mouseOverInfo.interfaceObjects.Add((InterfaceObject)buttonMouseOverInfo);
            // The tooltip is added to the toggle panel's children but not to toggleButtons. Its
            // name "UpgradeButtonMouseOver" never matches a tower type, so DrawUnitsPanel's layout
            // pass leaves it alone.
            unitDescriptionBackground.interfaceObjects.Add((InterfaceObject)unit2Stance.mouseOverInfo);
            otherText = new InterfacePanel();
            // This overlay holds a single space and fills the lower-right quarter of the button.
            otherText.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", (InterfaceObject)unit2Stance, currentController);
            otherText.visible = true;
            otherText.hasText = true;
            otherText.fontSize *= 1.0f;
            otherText.objectText = " ";
            otherText.textCentered = true;
            otherText.textCenteredVert = true;
            unit2Stance.interfaceObjects.Add((InterfaceObject)otherText);
            unitDescriptionBackground.interfaceObjects.Add((InterfaceObject)unit2Stance);
            // The button goes into interfaceObjects, where DrawUnitsPanel finds it by name for
            // layout, and into toggleButtons, where its visible and buttonDown state is read.
            unitDescriptionBackground.toggleButtons.Add(unit2Stance);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // The check uses the solar system the player is currently viewing, found through
            // level1.visibleSystem.
            if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemTypeString == "tower defense")
            {
                bool selectedUnit = false;
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    // FindObjectWithIndex returns -1 when the id is not found. Any one selected
                    // object that is found hides the panel.
                    if (index != -1)
                    {
                        selectedUnit = true;
                    }
                }
                visible = false;
                if (!selectedUnit)
                {
                    visible = true;
                }
            }
            else
            { 
                visible = false;
            }
            // The cursor flag copies the final visibility on every update, before the base update
            // runs.
            controller.controllerGame.towerDefense3DCursorVisible = visible;
            base.Update(mX, mY, mL, mR);
        }

        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // The list is rebuilt empty on every call and each type is checked only once. So the
            // existing-entry loops never match, and each unlocked type ends up with num 1. Entries
            // are added in scrap, gatling, plasma, wave order, and that order sets their slots.
            List<UnitsPanelTypeData> unitTypes = new List<UnitsPanelTypeData>();
            if (scrapUnlocked)
            {
                bool thisUnitAlreadyExists = false;
                for (int i = 0; i < unitTypes.Count; i++)
                {
                    if (unitTypes[i].type == "scrap")
                    {
                        thisUnitAlreadyExists = true;
                        unitTypes[i].num++;
                    }
                }
                if (!thisUnitAlreadyExists)
                {
                    UnitsPanelTypeData newUnitType = new UnitsPanelTypeData();
                    newUnitType.type = "scrap";
                    newUnitType.num = 1;
                    unitTypes.Add(newUnitType);
                }
            }
            if (gatlingUnlocked)
            {
                bool thisUnitAlreadyExists = false;
                for (int i = 0; i < unitTypes.Count; i++)
                {
                    if (unitTypes[i].type == "gatling")
                    {
                        thisUnitAlreadyExists = true;
                        unitTypes[i].num++;
                    }
                }
                if (!thisUnitAlreadyExists)
                {
                    UnitsPanelTypeData newUnitType = new UnitsPanelTypeData();
                    newUnitType.type = "gatling";
                    newUnitType.num = 1;
                    unitTypes.Add(newUnitType);
                }
            }
            if (plasmaUnlocked)
            {
                bool thisUnitAlreadyExists = false;
                for (int i = 0; i < unitTypes.Count; i++)
                {
                    if (unitTypes[i].type == "plasma")
                    {
                        thisUnitAlreadyExists = true;
                        unitTypes[i].num++;
                    }
                }
                if (!thisUnitAlreadyExists)
                {
                    UnitsPanelTypeData newUnitType = new UnitsPanelTypeData();
                    newUnitType.type = "plasma";
                    newUnitType.num = 1;
                    unitTypes.Add(newUnitType);
                }
            }
            if (waveUnlocked)
            {
                bool thisUnitAlreadyExists = false;
                for (int i = 0; i < unitTypes.Count; i++)
                {
                    if (unitTypes[i].type == "wave")
                    {
                        thisUnitAlreadyExists = true;
                        unitTypes[i].num++;
                    }
                }
                if (!thisUnitAlreadyExists)
                {
                    UnitsPanelTypeData newUnitType = new UnitsPanelTypeData();
                    newUnitType.type = "wave";
                    newUnitType.num = 1;
                    unitTypes.Add(newUnitType);
                }
            }

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                // Controls with these names are forced hidden on every draw.
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy" || interfaceObjects[i].name == "ReversePolarityNeg"
                    || interfaceObjects[i].name == "ReversePolarityPos")
                {
                    interfaceObjects[i].visible = false;
                }
                // Of this panel's own children, the background, the header and the toggle panel
                // all carry the name "unitsBackground", so this pass shows them each time.
                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription"
                    || interfaceObjects[i].name == "unitDescriptionBackground" || interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel"
                    || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" || interfaceObjects[i].name == "currentEnergyPanel")
                {
                    interfaceObjects[i].visible = true;
                }
            }
            // All buttons are hidden first so that locked types stay hidden. Only types in the
            // list are shown again below.
            for (int j = 0; j < towerTogglePanel.toggleButtons.Count; j++)
            {
                towerTogglePanel.toggleButtons[j].visible = false;
            }
            for (int i = 0; i < unitTypes.Count; i++)
            {
                for (int j = 0; j < towerTogglePanel.interfaceObjects.Count; j++)
                {
                    if (unitTypes[i].type == towerTogglePanel.interfaceObjects[j].name)
                    {
                        towerTogglePanel.interfaceObjects[j].visible = true;
                        // Slot i is placed at i * 0.15 across the toggle panel and is 0.15 wide.
                        // With all four unlocked, plasma is third and starts at 0.30. If scrap
                        // were locked, gatling would move to 0.
                        towerTogglePanel.interfaceObjects[j].percentOffset.X = i * 0.15f;
                        towerTogglePanel.interfaceObjects[j].percentOffset.Y = 0;
                        towerTogglePanel.interfaceObjects[j].percentDimensions.X = 0.15f;
                        towerTogglePanel.interfaceObjects[j].percentDimensions.Y = 1;
                        // posNeedsUpdate is flagged because the offsets and sizes were changed
                        // directly.
                        towerTogglePanel.interfaceObjects[j].posNeedsUpdate = true;
                    }
                }
            }
            bool placingTurret = false;
            for (int i = 0; i < towerTogglePanel.toggleButtons.Count; i++)
            {
                // Only a visible, pressed button counts. If more than one is pressed, the later
                // one in toggleButtons sets the cursor last.
                if (towerTogglePanel.toggleButtons[i].visible && towerTogglePanel.toggleButtons[i].buttonDown)
                {
                    placingTurret = true;
                    
                    if (towerTogglePanel.toggleButtons[i].name == "gatling")
                    {
                        // Each type shares the cursor size 12.5 and radius 30 and differs only in
                        // range: gatling 200.00002, plasma 250.00002, wave 150 and scrap 300.
                        game.towerDefense3DCursor.size = 12.5f;
                        game.towerDefense3DCursor.radius = 30;
                        game.towerDefense3DCursor.range = 200.00002f;
                    }
                    if (towerTogglePanel.toggleButtons[i].name == "plasma")
                    {
                        game.towerDefense3DCursor.size = 12.5f;
                        game.towerDefense3DCursor.radius = 30;
                        game.towerDefense3DCursor.range = 250.00002f;
                    }
                    if (towerTogglePanel.toggleButtons[i].name == "wave")
                    {
                        game.towerDefense3DCursor.size = 12.5f;
                        game.towerDefense3DCursor.radius = 30;
                        game.towerDefense3DCursor.range = 150;
                    }
                    if (towerTogglePanel.toggleButtons[i].name == "scrap")
                    {
                        game.towerDefense3DCursor.size = 12.5f;
                        game.towerDefense3DCursor.radius = 30;
                        game.towerDefense3DCursor.range = 300;
                    }
                }
            }
            // When no button is pressed, size, radius and range are all zeroed. This clears the
            // cursor's settings even while the panel is visible.
            if (!placingTurret)
            {
                game.towerDefense3DCursor.size = 0;
                game.towerDefense3DCursor.radius = 0;
                game.towerDefense3DCursor.range = 0;
            }
        }

        /// <summary>
        /// Initialized here and replaced in Init. DrawUnitsPanel uses both its interfaceObjects for
        /// layout and its toggleButtons for press state.
        /// </summary>
        public InterfaceTogglePanel towerTogglePanel = new InterfaceTogglePanel();

        /// <summary>
        /// All tower types start unlocked. DrawUnitsPanel reads these flags on every call, so
        /// changing one shows or hides its button on the next draw.
        /// </summary>
        public bool gatlingUnlocked = true;
        public bool plasmaUnlocked = true;
        public bool waveUnlocked = true;
        public bool scrapUnlocked = true;
    }
}
