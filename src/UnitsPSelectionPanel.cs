using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Production selection panel of the bottom bar: six hex buttons that select all of the
    /// player's command units, fighter shipyards, frigate shipyards, cruiser shipyards, refineries
    /// or colony stations in the visible system (the "select..." buttons of InterfaceButton). It
    /// takes the place of the solar system panel in battle systems, and is hidden while a movable
    /// unit is selected, when the movement panel shows.
    /// </summary>
    public class UnitsPSelectionPanel : InterfaceObject
    {
        /// <summary>
        /// Parent of the tooltips, set by Interface before Init.
        /// </summary>
        public InterfaceObject menuBottomBackground = new InterfaceObject();

        public override void Init(string currentInterfaceName, string currentName, ContentManager content,
            GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            string[] buttonNames = { "selectCommandUnits", "selectFighterShipyards", "selectFrigateShipyards", "selectCruiserShipyards", "selectRefineries", "selectColonyStations" };
            string[] buttonIcons = { "IB\\hexPSelectCommand", "IB\\hexPSelectFighter", "IB\\hexPSelectFrigate", "IB\\hexPSelectCruiser", "IB\\hexPSelectRefinery", "IB\\hexPSelectColony" };
            string[] buttonTitles = { "Command Units", "Fighter Shipyards", "Frigate Shipyards", "Cruiser Shipyards", "Refineries", "Colony Stations" };

            // Six buttons, each one sixth of the panel wide.
            for (int i = 0; i < buttonNames.Length; i++)
            {
                InterfaceButton selectButton = new InterfaceButton();
                selectButton.Init("Game", buttonNames[i], content, GraphicsDevice, Sw, Sh, i / 6.0, 0.1, 1.0 / 6.0, 0.8, buttonIcons[i],
                    this, currentController);
                selectButton.InitButton("IB\\hexPSelectDown", content);
                selectButton.visible = true;
                selectButton.alpha = 1f;

                // The tooltip is parented to menuBottomBackground, like the other bottom bar
                // panels' tooltips, and starts hidden.
                selectButton.mouseOverInfo = new InterfacePanel();
                selectButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1.0 / 2.0,
                    1.0 / 4.0, "MM\\MenuMouseOverPanelLeft", menuBottomBackground, currentController);
                selectButton.mouseOverInfo.visible = false;

                InterfacePanel mouseOverTitle = new InterfacePanel();
                mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125, 0, 0.75, 1.1, "MM\\BlankPanel",
                    selectButton.mouseOverInfo, currentController);
                mouseOverTitle.visible = true;
                mouseOverTitle.hasText = true;
                mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.975f;
                mouseOverTitle.objectText = buttonTitles[i];
                mouseOverTitle.textCentered = false;
                mouseOverTitle.textColor = new Color(237, 217, 127);
                selectButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);

                mouseOverTitle = new InterfacePanel();
                mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel",
                    selectButton.mouseOverInfo, currentController);
                mouseOverTitle.visible = true;
                mouseOverTitle.hasText = true;
                mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.75f;
                mouseOverTitle.objectText = "-Select all " + buttonTitles[i] + " in this system";
                mouseOverTitle.textCentered = false;
                mouseOverTitle.fontType = 2;
                selectButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);

                menuBottomBackground.interfaceObjects.Add(selectButton.mouseOverInfo);

                interfaceObjects.Add(selectButton);
            }

            // This cover is added last, so it sits after the buttons in interfaceObjects.
            InterfaceObject newObject = new InterfaceObject();
            newObject.Init("Game", "CGCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\MenuPanel3",
                       this, currentController);
            newObject.visible = true;

            interfaceObjects.Add(newObject);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool movableUnitSelected = false;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (index != -1)
                {
                    if (controller.controllerGame.ActiveObjects[index].movable)
                    {
                        movableUnitSelected = true;
                    }
                }
            }
            // Shown only when no movable unit is selected and the visible system is a battle
            // system rather than the solar system map, where the solar system panel shows.
            visible = false;
            if (!movableUnitSelected)
            {
                int systemIndex = controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem);
                if (systemIndex != -1 && !controller.controllerGame.level1.solarSystems[systemIndex].isSolarSystem)
                {
                    visible = true;
                }
            }

            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Left empty, so the units panel drawing of the base class does not run here.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
        }
    }
}
