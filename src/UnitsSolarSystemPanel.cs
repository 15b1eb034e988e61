/*
 * Builds and refreshes a two-button strip showing the human player's territory count and tech
 * level in the solar system view. Init creates both toggle buttons as side-by-side halves of this
 * object. Each button gets a label, a value panel and a hover panel, and the hover panel is
 * parented to menuBottomBackground rather than to the button. A full-size cover object is added
 * last. Update decides each frame whether the strip is shown, then writes territory, derived
 * income and tech level into the panels whose references the fields hold.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class UnitsSolarSystemPanel : InterfaceObject
    {
        /// <summary>
        /// Holder for both hover panels. Init parents them to, and adds them into, whatever object
        /// this field refers to when Init runs. Any replacement must happen before Init; replacing
        /// it afterwards leaves the hover panels with the old object.
        /// </summary>
        public InterfaceObject menuBottomBackground = new InterfaceObject();
        /// <summary>
        /// Value panel on the territory button. Init configures this existing instance in place,
        /// and Update overwrites its text with the player's territory count.
        /// </summary>
        public InterfacePanel territoryPanel = new InterfacePanel();
        /// <summary>
        /// Value panel on the tech button, configured in place by Init; Update writes the player's
        /// systemTechLevel into it.
        /// </summary>
        public InterfacePanel techPanel = new InterfacePanel();
        /// <summary>
        /// Income line inside the territory button's hover panel. Unlike the other two fields, Init
        /// replaces this instance with a new one, so a reference taken before Init is not the panel
        /// that is shown or updated.
        /// </summary>
        public InterfacePanel incomePanel = new InterfacePanel();
        /// <summary>
        /// Runs the base setup, then builds the buttons in a two-pass loop: pass 1 makes the
        /// territory button at horizontal offset 0, pass 2 the tech button at offset 0.5, each half
        /// as wide as this panel. Every child is configured and then added to its parent's
        /// interfaceObjects list. The territory button is added before the tech button, and the
        /// cover after both.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content,
            GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            InterfaceToggleButton overlaysButton = new InterfaceToggleButton();
            InterfaceObject newObject = new InterfaceObject();
            for (int i = 1; i <= 2; i++)
            {
                // A fresh button each pass, so the second button does not reuse the first one's
                // instance or children.
                overlaysButton = new InterfaceToggleButton();
                if (i == 1)
                {
                    overlaysButton.Init("Game", "solarTerritoryButton", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0/2.0, 1, "MM\\MenuPanel3Wide",
                        this, currentController);
                    overlaysButton.InitButton("MM\\BlankWideButtonDown", content);
                    overlaysButton.visible = true;
                    overlaysButton.alpha = 1f;

                    // The hover panel starts hidden, with a negative vertical offset, and is
                    // parented to menuBottomBackground; the button only keeps a reference to it in
                    // mouseOverInfo.
                    overlaysButton.mouseOverInfo = new InterfacePanel();
                    overlaysButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1.0 / 2.0,
                        1.0 / 4.0, "MM\\MenuMouseOverPanelLeft", menuBottomBackground, currentController);
                    overlaysButton.mouseOverInfo.visible = false;

                    InterfacePanel mouseOverTitle = new InterfacePanel();
                    mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125, 0, 0.75, 1.1, "MM\\BlankPanel",
                        overlaysButton.mouseOverInfo, currentController);
                    mouseOverTitle.visible = true;
                    mouseOverTitle.hasText = true;
                    // The title font is scaled relative to the size Init assigned (97.5%), not set
                    // absolutely like the button label's 0.9.
                    mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.975f;
                    mouseOverTitle.objectText = "Income";
                    mouseOverTitle.textCentered = false;
                    mouseOverTitle.textColor = new Color(237, 217, 127);
                    overlaysButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);

                    incomePanel = new InterfacePanel();
                    incomePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel",
                        overlaysButton.mouseOverInfo, currentController);
                    incomePanel.visible = true;
                    incomePanel.hasText = true;
                    incomePanel.fontSize = incomePanel.fontSize * 0.75f;
                    // Starts as a single space; Update fills in the income figure. The income
                    // shares its row (vertical offset 0.5) with the "credits/second" label, which
                    // starts further right at 0.15.
                    incomePanel.objectText = " ";
                    incomePanel.textCentered = false;
                    incomePanel.fontType = 2;
                    overlaysButton.mouseOverInfo.interfaceObjects.Add(incomePanel);

                    mouseOverTitle = new InterfacePanel();
                    mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.5, 0.8, 0.7, "MM\\BlankPanel",
                        overlaysButton.mouseOverInfo, currentController);
                    mouseOverTitle.visible = true;
                    mouseOverTitle.hasText = true;
                    mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.75f;
                    mouseOverTitle.objectText = "credits/second";
                    mouseOverTitle.textCentered = false;
                    mouseOverTitle.fontType = 2;
                    overlaysButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);

                    // The hover panel joins menuBottomBackground's child list rather than the
                    // button's.
                    menuBottomBackground.interfaceObjects.Add(overlaysButton.mouseOverInfo);

                    InterfacePanel buttonText = new InterfacePanel();
                    // The label fills the left 60% of the button, and territoryPanel takes the
                    // remaining 40% starting at 0.6.
                    buttonText.Init("Game", "territoryTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 0.6, 1, "MM\\MenuPanel3Wide", overlaysButton, currentController);
                    buttonText.visible = true;
                    buttonText.hasText = true;
                    buttonText.fontSize = 0.9f;
                    buttonText.objectText = "Territory";
                    buttonText.textCentered = true;
                    buttonText.textCenteredVert = true;
                    buttonText.textColor = new Color(237, 217, 127);
                    overlaysButton.interfaceObjects.Add(buttonText);

                    territoryPanel.Init("Game", "territoryPanel", content, GraphicsDevice, Sw, Sh, 0.6, 0, 0.4, 1, "MM\\MenuPanel3Wide", overlaysButton, currentController);
                    territoryPanel.visible = true;
                    territoryPanel.hasText = true;
                    territoryPanel.fontSize = 1f;
                    // Placeholder until the first Update writes the real count.
                    territoryPanel.objectText = "0";
                    territoryPanel.textCentered = true;
                    territoryPanel.textCenteredVert = true;
                    territoryPanel.fontType = 2;
                    overlaysButton.interfaceObjects.Add(territoryPanel);

                    interfaceObjects.Add(overlaysButton);
                }
                else if (i == 2)
                {
                    // The second pass mirrors the first at offset 0.5. Its hover panel holds only
                    // fixed text, so no field keeps a reference to any of its parts.
                    overlaysButton.Init("Game", "solarTechButton", content, GraphicsDevice, Sw, Sh, 0.5, 0, 1.0 / 2.0, 1, "MM\\MenuPanel3Wide",
                        this, currentController);
                    overlaysButton.InitButton("MM\\BlankWideButtonDown", content);
                    overlaysButton.visible = true;
                    overlaysButton.alpha = 1f;

                    overlaysButton.mouseOverInfo = new InterfacePanel();
                    overlaysButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1.0 / 2.0,
                        1.0 / 4.0, "MM\\MenuMouseOverPanelLeft", menuBottomBackground, currentController);
                    overlaysButton.mouseOverInfo.visible = false;

                    InterfacePanel mouseOverTitle = new InterfacePanel();
                    mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125, 0, 0.75, 1.1, "MM\\BlankPanel",
                        overlaysButton.mouseOverInfo, currentController);
                    mouseOverTitle.visible = true;
                    mouseOverTitle.hasText = true;
                    mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.975f;
                    mouseOverTitle.objectText = "Research";
                    mouseOverTitle.textCentered = false;
                    mouseOverTitle.textColor = new Color(237, 217, 127);
                    overlaysButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);

                    mouseOverTitle = new InterfacePanel();
                    mouseOverTitle.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel",
                        overlaysButton.mouseOverInfo, currentController);
                    mouseOverTitle.visible = true;
                    mouseOverTitle.hasText = true;
                    mouseOverTitle.fontSize = mouseOverTitle.fontSize * 0.75f;
                    mouseOverTitle.objectText = "-Open Research Menu";
                    mouseOverTitle.textCentered = false;
                    mouseOverTitle.fontType = 2;
                    overlaysButton.mouseOverInfo.interfaceObjects.Add(mouseOverTitle);
                    
                    menuBottomBackground.interfaceObjects.Add(overlaysButton.mouseOverInfo);

                    InterfacePanel buttonText = new InterfacePanel();
                    // The tech button splits 70/30 between label and value instead of the
                    // territory button's 60/40.
                    buttonText.Init("Game", "techTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 0.7, 1, "MM\\MenuPanel3Wide", overlaysButton, currentController);
                    buttonText.visible = true;
                    buttonText.hasText = true;
                    buttonText.fontSize = 0.9f;
                    buttonText.objectText = "Tech Level";
                    buttonText.textCentered = true;
                    buttonText.textCenteredVert = true;
                    buttonText.textColor = new Color(237, 217, 127);
                    overlaysButton.interfaceObjects.Add(buttonText);

                    techPanel.Init("Game", "techPanel", content, GraphicsDevice, Sw, Sh, .7, 0, 0.3, 1, "MM\\MenuPanel3Wide", overlaysButton, currentController);
                    techPanel.visible = true;
                    techPanel.hasText = true;
                    techPanel.fontSize = 1f;
                    // Placeholder until Update writes the player's tech level.
                    techPanel.objectText = "1";
                    techPanel.textCentered = true;
                    techPanel.textCenteredVert = true;
                    techPanel.fontType = 2;
                    overlaysButton.interfaceObjects.Add(techPanel);
                    

                    interfaceObjects.Add(overlaysButton);
                }
            }


            // A full-size cover at offsets 0,0 with size 1.0 by 1.0. Because it is added after
            // both buttons, it is last in this panel's child list.
            newObject = new InterfaceObject();
            newObject.Init("Game", "CGCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\MenuPanel3",
                       this, currentController);
            newObject.visible = true;

            interfaceObjects.Add(newObject);
        }

        /// <summary>
        /// Adds no behaviour of its own; input goes straight to the base class.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Recomputes visibility on every call: the strip starts hidden and is shown only when no
        /// movable unit is selected and the currently visible system is flagged isSolarSystem.
        /// Selected indices that FindObjectWithIndex cannot resolve (it returns -1) are skipped, so
        /// they never count as movable. The text updates and base.Update run whether or not the
        /// strip ends up visible.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool movableUnitSelected = false;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].movable)
                    {
                        movableUnitSelected = true;
                    }
                }
            }
            visible = false;
            if (!movableUnitSelected)
            {
                // The index returned by FindSolarSystemWithIndex for visibleSystem is used
                // directly to index solarSystems.
                if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].isSolarSystem)
                {
                    visible = true;
                }
            }

            // Scans every player and writes figures for the faction named exactly "player"; if
            // more than one matches, the last match's values remain.
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                if (controller.controllerGame.level1.players[i].factionName == "player")
                {

                    territoryPanel.objectText = controller.controllerGame.level1.players[i].territory.Count.ToString();
                    // Income is territory count times influenceIncomeRate, truncated toward zero
                    // by the int cast. For example, 7 territories at a rate of 2.5 gives 17.5,
                    // shown as 17.
                    incomePanel.objectText =
                        ((int)(controller.controllerGame.level1.players[i].territory.Count*controller.controllerGame.level1.influenceIncomeRate)).ToString();
                    techPanel.objectText = controller.controllerGame.level1.players[i].systemTechLevel.ToString();
                }
            }

            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Draws nothing for this object in the units-panel pass.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
        }
    }
}
