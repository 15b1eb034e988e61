using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Strip of ten control group buttons under the unit panels, laid out like the number keys
    /// (1 to 9, then 0). Each button is named "CGButton" + group index, which InterfaceButton
    /// handles: a left click selects the group's units in the visible system, a right click stores
    /// the current selection in it. Each button shows its key and how many units the group holds.
    /// </summary>
    public class UnitsControlGroupsPanel : InterfaceObject
    {
        /// <summary>
        /// The count text of each group, by group index (0 to 9).
        /// </summary>
        public InterfacePanel[] groupCountPanels = new InterfacePanel[10];

        public override void Init(string currentInterfaceName, string currentName, ContentManager content,
            GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Slot k holds the group of number key k + 1, so the last slot is group 0.
            for (int k = 0; k < 10; k++)
            {
                int groupIndex = (k + 1) % 10;

                InterfaceButton groupButton = new InterfaceButton();
                groupButton.Init("Game", "CGButton" + groupIndex.ToString(), content, GraphicsDevice, Sw, Sh, 0.1 * k, 0.05, 0.1, 0.9,
                    "MM\\BlankButtonUp", this, currentController);
                groupButton.InitButton("MM\\BlankButtonDown", content);
                groupButton.visible = true;
                groupButton.alpha = 1f;

                InterfacePanel keyText = new InterfacePanel();
                keyText.Init("Game", "groupKey", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.55, "MM\\BlankPanel", groupButton, currentController);
                keyText.visible = true;
                keyText.hasText = true;
                keyText.fontSize = 0.9f;
                keyText.objectText = groupIndex.ToString();
                keyText.textCentered = true;
                keyText.textCenteredVert = true;
                keyText.textColor = new Color(237, 217, 127);
                groupButton.interfaceObjects.Add(keyText);

                // Empty until Update finds units in the group.
                InterfacePanel countText = new InterfacePanel();
                countText.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.5, "MM\\BlankPanel", groupButton, currentController);
                countText.visible = true;
                countText.hasText = true;
                countText.fontSize = 0.75f;
                countText.objectText = " ";
                countText.textCentered = true;
                countText.textCenteredVert = true;
                countText.fontType = 2;
                groupButton.interfaceObjects.Add(countText);
                groupCountPanels[groupIndex] = countText;

                interfaceObjects.Add(groupButton);
            }
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Counts only units that still exist; an empty group shows no number.
            for (int j = 0; j < controller.controllerGame.controlGroups.Count; j++)
            {
                int groupIndex = controller.controllerGame.controlGroups[j].index;
                if (groupIndex < 0 || groupIndex > 9 || groupCountPanels[groupIndex] == null)
                {
                    continue;
                }
                int numUnits = 0;
                for (int k = 0; k < controller.controllerGame.controlGroups[j].units.Count; k++)
                {
                    if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.controlGroups[j].units[k]) != -1)
                    {
                        numUnits++;
                    }
                }
                if (numUnits > 0)
                {
                    groupCountPanels[groupIndex].objectText = numUnits.ToString();
                }
                else
                {
                    groupCountPanels[groupIndex].objectText = " ";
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
