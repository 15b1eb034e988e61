using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// System changer above the right end of the bottom bar. Its "systemChanger" toggle button
    /// opens a column of buttons, one per system the player can view (every system but the holding
    /// system 0), each named "viewSystem" + systemID, which InterfaceButton handles by switching the
    /// view to that system and closing the column again (resetSystemChanger).
    /// </summary>
    public class UnitsChangeSystemPanel : InterfaceObject
    {
        public InterfaceToggleButton systemChangerButton = new InterfaceToggleButton();
        /// <summary>
        /// The system buttons, rebuilt whenever the list of systems changes.
        /// </summary>
        public List<InterfaceButton> systemButtons = new List<InterfaceButton>();
        /// <summary>
        /// The systemIDs the current buttons were built for.
        /// </summary>
        public List<int> systemButtonIDs = new List<int>();

        private ContentManager panelContent;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content,
            GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            panelContent = content;

            // The toggle sits at the bottom of the panel, just above the bar.
            systemChangerButton.Init("Game", "systemChanger", content, GraphicsDevice, Sw, Sh, 0, 0.9, 1, 0.1, "MM\\BlankWideButtonUp",
                this, currentController);
            systemChangerButton.InitButton("MM\\BlankWideButtonDown", content);
            systemChangerButton.visible = true;
            systemChangerButton.alpha = 1f;

            InterfacePanel buttonText = new InterfacePanel();
            buttonText.Init("Game", "systemChangerTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", systemChangerButton, currentController);
            buttonText.visible = true;
            buttonText.hasText = true;
            buttonText.fontSize = 0.9f;
            buttonText.objectText = "Change System";
            buttonText.textCentered = true;
            buttonText.textCenteredVert = true;
            buttonText.textColor = new Color(237, 217, 127);
            systemChangerButton.interfaceObjects.Add(buttonText);

            interfaceObjects.Add(systemChangerButton);
        }

        /// <summary>
        /// Builds one button per viewable system, stacked upwards from the toggle button.
        /// </summary>
        public void RebuildSystemButtons(List<int> viewableSystemIDs)
        {
            for (int i = 0; i < systemButtons.Count; i++)
            {
                interfaceObjects.Remove(systemButtons[i]);
            }
            systemButtons.Clear();
            systemButtonIDs.Clear();

            for (int i = 0; i < viewableSystemIDs.Count; i++)
            {
                int systemIndex = controller.controllerGame.FindSolarSystemWithIndex(viewableSystemIDs[i]);
                SolarSystem system = controller.controllerGame.level1.solarSystems[systemIndex];

                InterfaceButton viewButton = new InterfaceButton();
                viewButton.Init("Game", "viewSystem" + system.systemID, panelContent, Graphics_Device, (int)screenWidth, (int)screenHeight,
                    0, 0.8 - 0.1 * i, 1, 0.1, "MM\\BlankWideButtonUp", this, controller);
                viewButton.InitButton("MM\\BlankWideButtonDown", panelContent);
                viewButton.visible = false;
                viewButton.alpha = 1f;

                InterfacePanel buttonText = new InterfacePanel();
                buttonText.Init("Game", "systemTitle", panelContent, Graphics_Device, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlankPanel", viewButton, controller);
                buttonText.visible = true;
                buttonText.hasText = true;
                buttonText.fontSize = 0.8f;
                buttonText.fontType = 2;
                buttonText.objectText = system.systemName;
                if (system.isSolarSystem)
                {
                    buttonText.objectText = "Solar System";
                }
                buttonText.textCentered = true;
                buttonText.textCenteredVert = true;
                viewButton.interfaceObjects.Add(buttonText);

                interfaceObjects.Add(viewButton);
                systemButtons.Add(viewButton);
                systemButtonIDs.Add(system.systemID);
            }
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Every system but the holding system 0 can be viewed; at most eight fit the column.
            List<int> viewableSystemIDs = new List<int>();
            for (int i = 0; i < controller.controllerGame.level1.solarSystems.Count; i++)
            {
                if (controller.controllerGame.level1.solarSystems[i].systemID != 0 && viewableSystemIDs.Count < 8)
                {
                    viewableSystemIDs.Add(controller.controllerGame.level1.solarSystems[i].systemID);
                }
            }
            bool systemsChanged = viewableSystemIDs.Count != systemButtonIDs.Count;
            for (int i = 0; i < viewableSystemIDs.Count && !systemsChanged; i++)
            {
                if (viewableSystemIDs[i] != systemButtonIDs[i])
                {
                    systemsChanged = true;
                }
            }
            if (systemsChanged)
            {
                RebuildSystemButtons(viewableSystemIDs);
            }

            // The toggle itself is only offered when there is more than one system to look at.
            systemChangerButton.visible = viewableSystemIDs.Count > 1;

            // The column shows while the toggle is down (InterfaceToggleButton keeps
            // systemChangerActive in step with it).
            for (int i = 0; i < systemButtons.Count; i++)
            {
                systemButtons[i].visible = controller.systemChangerActive && systemChangerButton.visible;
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
