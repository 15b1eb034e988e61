/*
 * A moon information panel: it is built once in Init, its text is refreshed from the selected
 * celestial body in Update, and its two vertical progress bars are filled in DrawUnitsPanel. Init
 * lays out a dark full-size background, a left half with the name, owner, commerce and atmosphere
 * readouts between two bars, and a right half with tabbed scroll lists for colonies and trade
 * routes. Update picks the first selected celestial body into selectedMoon, or hides the panel,
 * then looks up named text panels among its direct children and rewrites their text.
 * DrawUnitsPanel relies on the commerceBar and atmoBar references that Init stores and on the
 * selectedMoon that Update sets.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
	public class UnitsMoonPanel : InterfaceObject
	{
		/// <summary>
		/// Builds the whole widget tree in one pass. The text panels that Update rewrites are added
		/// straight to this panel's own child list, although their Init parent is a half panel,
		/// because Update only searches that one level by name.
		/// </summary>
		public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
		{
			// The base Init runs first, so this panel's own bounds exist before any child is laid
			// out inside it.
			base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
			InterfacePanel backgroundPanel = new InterfacePanel();
			// Covers the full panel (offset 0,0, size 1,1). It is added to this panel's children
			// right away, and it still picks up the bar widgets appended to it afterwards because
			// the list holds the same object.
			backgroundPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
			backgroundPanel.visible = true;
			backgroundPanel.alpha = 1f;
			this.interfaceObjects.Add(backgroundPanel);
			InterfacePanel interfacePanel = new InterfacePanel();
			// The left half is 0.5005 wide, and the right half later starts at 0.4995, so the two
			// overlap by 0.001 at the middle.
			interfacePanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.5005, 1.0, "MM\\MenuPanel3ExtraWide", this, currentController);
			interfacePanel.visible = true;
			if (true)
			{
				InterfaceUnitButton interfaceUnitButton = new InterfaceUnitButton();
				// The commerce bar column sits at x 0.0166 with width 0.0366 and full height, so
				// it spans 0.0166 to 0.0532 of the background.
				interfaceUnitButton.Init("Game", "commerceBarPanelBackground", content, GraphicsDevice, Sw, Sh, 0.0166, 0.0, 0.0366, 1.0, "MM\\MenuPanel2", backgroundPanel, currentController);
				interfaceUnitButton.visible = true;
				interfaceUnitButton.hasText = false;
				interfaceUnitButton.mouseOverInfo = new InterfaceUnitInfoPanel();
				// A vertical offset of -0.25 with a height of 0.25 puts the tooltip's bottom edge
				// on its parent's top edge. It starts hidden.
				interfaceUnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
				interfaceUnitButton.mouseOverInfo.visible = false;
				InterfaceUnitInfoPanel interfaceUnitInfoPanel = new InterfaceUnitInfoPanel();
				// The tooltip heading uses the gold text colour that this panel uses for every
				// label.
				interfaceUnitInfoPanel.Init("Game", "commercePanel", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", interfaceUnitButton.mouseOverInfo, currentController);
				interfaceUnitInfoPanel.visible = true;
				interfaceUnitInfoPanel.hasText = true;
				interfaceUnitInfoPanel.fontSize *= 0.975f;
				interfaceUnitInfoPanel.objectText = "Commerce Rating";
				interfaceUnitInfoPanel.textCentered = false;
				interfaceUnitInfoPanel.textColor = new Color(237, 217, 127, 255);
				interfaceUnitButton.mouseOverInfo.interfaceObjects.Add(interfaceUnitInfoPanel);
				interfaceUnitInfoPanel = new InterfaceUnitInfoPanel();
				// A smaller second line in font type 2, placed from the tooltip's vertical
				// midpoint, describes the rating.
				interfaceUnitInfoPanel.Init("Game", "commerceIncomePanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", interfaceUnitButton.mouseOverInfo, currentController);
				interfaceUnitInfoPanel.visible = true;
				interfaceUnitInfoPanel.hasText = true;
				interfaceUnitInfoPanel.fontSize *= 0.75f;
				interfaceUnitInfoPanel.objectText = "-Determines base income in credits";
				interfaceUnitInfoPanel.textCentered = false;
				interfaceUnitInfoPanel.fontType = 2;
				interfaceUnitButton.mouseOverInfo.interfaceObjects.Add(interfaceUnitInfoPanel);
				// The tooltip's Init parent is this panel, but it is appended to the background
				// panel's list, before the bar layers.
				backgroundPanel.interfaceObjects.Add(interfaceUnitButton.mouseOverInfo);
				InterfacePanel interfacePanel2 = new InterfacePanel();
				// This dark backing, the progress bar, the button and the overlay all share the
				// same rectangle and are appended in that order: backing, bar, button, overlay.
				interfacePanel2.Init("Game", "PowerBarPanelWhite", content, GraphicsDevice, Sw, Sh, 0.0166, 0.0, 0.0366, 1.0, "MM\\MenuPanel3Dark", backgroundPanel, currentController);
				interfacePanel2.visible = true;
				backgroundPanel.interfaceObjects.Add(interfacePanel2);
				InterfaceProgressBar interfaceProgressBar = new InterfaceProgressBar();
				interfaceProgressBar.Init("Game", "powerBarPanel", content, GraphicsDevice, Sw, Sh, 0.0166, 0.0, 0.0366, 1.0, "MM\\WhiteBar", backgroundPanel, currentController);
				interfaceProgressBar.visible = true;
				interfaceProgressBar.hasText = false;
				interfaceProgressBar.verticalProgressBar = true;
				// The reference is kept so DrawUnitsPanel can set the bar's fill and colour
				// without searching for it.
				this.commerceBar = interfaceProgressBar;
				backgroundPanel.interfaceObjects.Add(interfaceProgressBar);
				backgroundPanel.interfaceObjects.Add(interfaceUnitButton);
				InterfacePanel interfacePanel3 = new InterfacePanel();
				interfacePanel3.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh, 0.0166, 0.0, 0.0366, 1.0, "MM\\MenuPanel2", backgroundPanel, currentController);
				interfacePanel3.visible = true;
				interfacePanel3.hasText = false;
				backgroundPanel.interfaceObjects.Add(interfacePanel3);
			}
			if (true)
			{
				InterfaceUnitButton interfaceUnitButton2 = new InterfaceUnitButton();
				// The atmosphere column mirrors the commerce one. Its right edge is 0.4634 +
				// 0.0366 = 0.5, the same point where the left half ends, just as the left bar
				// starts 0.0166 in from the left edge.
				interfaceUnitButton2.Init("Game", "commerceBarPanelBackground", content, GraphicsDevice, Sw, Sh, 0.4634, 0.0, 0.0366, 1.0, "MM\\MenuPanel2", backgroundPanel, currentController);
				interfaceUnitButton2.visible = true;
				interfaceUnitButton2.hasText = false;
				interfaceUnitButton2.mouseOverInfo = new InterfaceUnitInfoPanel();
				// The atmosphere tooltip uses the same geometry as the commerce one, and only its
				// text differs.
				interfaceUnitButton2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
				interfaceUnitButton2.mouseOverInfo.visible = false;
				InterfaceUnitInfoPanel interfaceUnitInfoPanel2 = new InterfaceUnitInfoPanel();
				interfaceUnitInfoPanel2.Init("Game", "commercePanel", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", interfaceUnitButton2.mouseOverInfo, currentController);
				interfaceUnitInfoPanel2.visible = true;
				interfaceUnitInfoPanel2.hasText = true;
				interfaceUnitInfoPanel2.fontSize *= 0.975f;
				interfaceUnitInfoPanel2.objectText = "Atmosphere Strength";
				interfaceUnitInfoPanel2.textCentered = false;
				interfaceUnitInfoPanel2.textColor = new Color(237, 217, 127, 255);
				interfaceUnitButton2.mouseOverInfo.interfaceObjects.Add(interfaceUnitInfoPanel2);
				interfaceUnitInfoPanel2 = new InterfaceUnitInfoPanel();
				interfaceUnitInfoPanel2.Init("Game", "commerceIncomePanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", interfaceUnitButton2.mouseOverInfo, currentController);
				interfaceUnitInfoPanel2.visible = true;
				interfaceUnitInfoPanel2.hasText = true;
				interfaceUnitInfoPanel2.fontSize *= 0.75f;
				interfaceUnitInfoPanel2.objectText = "-Improves efficiency of all colonies";
				interfaceUnitInfoPanel2.textCentered = false;
				interfaceUnitInfoPanel2.fontType = 2;
				interfaceUnitButton2.mouseOverInfo.interfaceObjects.Add(interfaceUnitInfoPanel2);
				backgroundPanel.interfaceObjects.Add(interfaceUnitButton2.mouseOverInfo);
				InterfacePanel interfacePanel4 = new InterfacePanel();
				interfacePanel4.Init("Game", "PowerBarPanelWhite", content, GraphicsDevice, Sw, Sh, 0.4634, 0.0, 0.0366, 1.0, "MM\\MenuPanel3Dark", backgroundPanel, currentController);
				interfacePanel4.visible = true;
				backgroundPanel.interfaceObjects.Add(interfacePanel4);
				InterfaceProgressBar interfaceProgressBar2 = new InterfaceProgressBar();
				interfaceProgressBar2.Init("Game", "powerBarPanel", content, GraphicsDevice, Sw, Sh, 0.4634, 0.0, 0.0366, 1.0, "MM\\WhiteBar", backgroundPanel, currentController);
				interfaceProgressBar2.visible = true;
				interfaceProgressBar2.hasText = false;
				interfaceProgressBar2.verticalProgressBar = true;
				// This reference is stored for DrawUnitsPanel, the same way as commerceBar.
				this.atmoBar = interfaceProgressBar2;
				backgroundPanel.interfaceObjects.Add(interfaceProgressBar2);
				backgroundPanel.interfaceObjects.Add(interfaceUnitButton2);
				InterfacePanel interfacePanel5 = new InterfacePanel();
				interfacePanel5.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh, 0.4634, 0.0, 0.0366, 1.0, "MM\\MenuPanel2", backgroundPanel, currentController);
				interfacePanel5.visible = true;
				interfacePanel5.hasText = false;
				backgroundPanel.interfaceObjects.Add(interfacePanel5);
			}
			InterfacePanel interfacePanel6 = new InterfacePanel();
			// In the left half's own coordinates, the left bar ends near 0.0532 / 0.5005 ≈ 0.106
			// and the right bar starts near 0.4634 / 0.5005 ≈ 0.926. So the title spanning 0.1064
			// to 0.9268 fills the gap between the bars.
			interfacePanel6.Init("Game", "moonTitle", content, GraphicsDevice, Sw, Sh, 0.1064, 0.0, 0.8204, 0.2, "MM\\BlankExtraWideButtonUp", interfacePanel, currentController);
			interfacePanel6.visible = true;
			interfacePanel6.hasText = true;
			interfacePanel6.fontSize *= 1.2f;
			interfacePanel6.textCentered = true;
			interfacePanel6.textCenteredVert = true;
			interfacePanel6.textColor = new Color(237, 217, 127, 255);
			// This is placeholder text. Update replaces it with the moon's objectName.
			interfacePanel6.objectText = "Moon";
			interfacePanel6.fontType = 2;
			// The title is added to this panel's list instead of the left half's list, so Update's
			// name search can find "moonTitle".
			this.interfaceObjects.Add(interfacePanel6);
			interfacePanel6 = new InterfacePanel();
			// The fixed "Owner:" label sits at 0.32, and the owner value starts at 0.49, just past
			// the label's right edge at 0.32 + 0.18 = 0.5.
			interfacePanel6.Init("Game", "moonOwnerTitle", content, GraphicsDevice, Sw, Sh, 0.32, 0.2, 0.18, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel6.visible = true;
			interfacePanel6.hasText = true;
			interfacePanel6.fontSize *= 0.95f;
			interfacePanel6.textCentered = false;
			interfacePanel6.textCenteredVert = true;
			interfacePanel6.textColor = new Color(237, 217, 127, 255);
			interfacePanel6.objectText = "Owner:";
			interfacePanel6.fontType = 2;
			this.interfaceObjects.Add(interfacePanel6);
			interfacePanel6 = new InterfacePanel();
			interfacePanel6.Init("Game", "moonOwnerInfo", content, GraphicsDevice, Sw, Sh, 0.49, 0.2, 0.185, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel6.visible = true;
			interfacePanel6.hasText = true;
			interfacePanel6.fontSize *= 1f;
			interfacePanel6.textCentered = false;
			interfacePanel6.textCenteredVert = true;
			// "Neutral" shows until Update writes the owner string and, if a player matches, that
			// player's colour.
			interfacePanel6.objectText = "Neutral";
			interfacePanel6.fontType = 2;
			this.interfaceObjects.Add(interfacePanel6);
			InterfacePanel interfacePanel7 = new InterfacePanel();
			// In the commerce column, titles sit at x 0.13 and values are indented to 0.155. Rows
			// alternate: title at y 0.35, value at 0.5, title at 0.65, value at 0.8.
			interfacePanel7.Init("Game", "commerceTitle", content, GraphicsDevice, Sw, Sh, 0.13, 0.35, 0.38499999999999995, 0.3, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.75f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			interfacePanel7.textColor = new Color(237, 217, 127, 255);
			interfacePanel7.objectText = "Commerce Rating";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			interfacePanel7.Init("Game", "commerceInfo", content, GraphicsDevice, Sw, Sh, 0.155, 0.5, 0.36, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.85f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			// Update overwrites this placeholder with the influence radius over its maximum.
			interfacePanel7.objectText = "100000";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			// This second label reuses the name "commerceTitle". Update has no branch for that
			// name, so "Credits / Minute" stays fixed.
			interfacePanel7.Init("Game", "commerceTitle", content, GraphicsDevice, Sw, Sh, 0.13, 0.65, 0.38499999999999995, 0.3, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.75f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			interfacePanel7.textColor = new Color(237, 217, 127, 255);
			interfacePanel7.objectText = "Credits / Minute";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			// Update fills this with the truncated commerceIncome.
			interfacePanel7.Init("Game", "commerceIncomeInfo", content, GraphicsDevice, Sw, Sh, 0.155, 0.8, 0.36, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.85f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			interfacePanel7.objectText = "1000";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			// The atmosphere column starts at x 0.54, which is 0.41 to the right of the commerce
			// column. Its rows use the same y values.
			interfacePanel7.Init("Game", "atmoTitle", content, GraphicsDevice, Sw, Sh, 0.54, 0.35, 0.38499999999999995, 0.3, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.75f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			interfacePanel7.textColor = new Color(237, 217, 127, 255);
			interfacePanel7.objectText = "Atmosphere Strength";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			// 0.675 - 0.11 = 0.565, which is 0.025 right of the 0.54 title, the same indent the
			// commerce values have.
			interfacePanel7.Init("Game", "atmoInfo", content, GraphicsDevice, Sw, Sh, 0.6750000000000 + -0.1100000000000, 0.5, 0.36, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.85f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			// Update overwrites this placeholder with atmosphereStrength shown as a percent to one
			// decimal place.
			interfacePanel7.objectText = "50%";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			// This label also reuses the name "atmoTitle" and is never matched by Update, so its
			// text stays fixed.
			interfacePanel7.Init("Game", "atmoTitle", content, GraphicsDevice, Sw, Sh, 0.54, 0.65, 0.38499999999999995, 0.3, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.75f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			interfacePanel7.textColor = new Color(237, 217, 127, 255);
			interfacePanel7.objectText = "Efficiency Bonus";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			interfacePanel7 = new InterfacePanel();
			interfacePanel7.Init("Game", "atmoEfficiencyInfo", content, GraphicsDevice, Sw, Sh, 0.6750000000000 + -0.1100000000000, 0.8, 0.36, 0.2, "MM\\BlankPanel", interfacePanel, currentController);
			interfacePanel7.visible = true;
			interfacePanel7.hasText = true;
			interfacePanel7.fontSize *= 0.85f;
			interfacePanel7.textCentered = false;
			interfacePanel7.textCenteredVert = true;
			// Update overwrites this placeholder with the truncated atmoEfficency value and a
			// leading plus sign.
			interfacePanel7.objectText = "+20%";
			interfacePanel7.fontType = 2;
			this.interfaceObjects.Add(interfacePanel7);
			// The left half is appended after the text panels that use it as a parent.
			this.interfaceObjects.Add(interfacePanel);
			// The variable is reused for the right half, which covers x 0.4995 to 1.0.
			interfacePanel = new InterfacePanel();
			interfacePanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.4995, 0.0, 0.5005, 1.0, "MM\\MenuPanel3ExtraWide", this, currentController);
			interfacePanel.visible = true;
			InterfacePanel interfacePanel8 = new InterfacePanel();
			// Both section titles go into this panel's own list, so Update can rewrite them with
			// the colony and trade route counts.
			interfacePanel8.Init("Game", "coloniesTitle", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.5, 0.2, "MM\\MenuPanel3", interfacePanel, currentController);
			interfacePanel8.visible = true;
			interfacePanel8.hasText = true;
			interfacePanel8.fontSize *= 1f;
			interfacePanel8.textCentered = true;
			interfacePanel8.textCenteredVert = true;
			interfacePanel8.textColor = new Color(237, 217, 127, 255);
			interfacePanel8.objectText = "Colony Modules";
			this.interfaceObjects.Add(interfacePanel8);
			InterfacePanel interfacePanel9 = new InterfacePanel();
			interfacePanel9.Init("Game", "tradeTitle", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.5, 0.2, "MM\\MenuPanel3", interfacePanel, currentController);
			interfacePanel9.visible = true;
			interfacePanel9.hasText = true;
			interfacePanel9.fontSize *= 1f;
			interfacePanel9.textCentered = true;
			interfacePanel9.textCenteredVert = true;
			interfacePanel9.textColor = new Color(237, 217, 127, 255);
			interfacePanel9.objectText = "Trade Routes";
			this.interfaceObjects.Add(interfacePanel9);
			InterfaceTabPanel interfaceTabPanel = new InterfaceTabPanel();
			// The tab panel fills the whole right half. Its two buttons split the top 0.2 of its
			// height, and their content panels take the remaining 0.8.
			interfaceTabPanel.Init("Game", "buildingData", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", interfacePanel, currentController);
			interfaceTabPanel.visible = true;
			InterfaceTabButton interfaceTabButton = new InterfaceTabButton();
			interfaceTabButton.Init("Game", "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.5, 0.2, "MM\\BlankExtraWideButtonUp", interfaceTabPanel, currentController);
			interfaceTabButton.InitButton("MM\\BlankExtraWideButtonDown", content);
			interfaceTabButton.parentPanel = interfaceTabPanel;
			interfaceTabButton.visible = true;
			// The colonies tab starts pressed and the trade tab starts released.
			interfaceTabButton.buttonDown = true;
			interfaceTabPanel.interfaceObjects.Add(interfaceTabButton);
			InterfacePanel interfacePanel10 = new InterfacePanel();
			interfacePanel10.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\BlankPanel", interfaceTabPanel, currentController);
			// The content panel starts hidden. Its link to the tab button is made through
			// tabButton.tabPanel below.
			interfacePanel10.visible = false;
			InterfaceScrollPanel interfaceScrollPanel = new InterfaceScrollPanel();
			interfaceScrollPanel.arrowScale = 0.05f;
			interfaceScrollPanel.Init("Game", "moonColonies", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.975, 1.0, "MM\\MenuPanel3", interfacePanel10, currentController);
			interfaceScrollPanel.visible = true;
			// Colony rows get 0.166 of the scroll height against 0.5 for trade routes, so a colony
			// row is about a third as tall as a trade row.
			interfaceScrollPanel.scrollItemHeight = 0.166f;
			interfacePanel10.interfaceObjects.Add(interfaceScrollPanel);
			interfaceTabPanel.interfaceObjects.Add(interfacePanel10);
			interfaceTabButton.tabPanel = interfacePanel10;
			InterfaceTabButton interfaceTabButton2 = new InterfaceTabButton();
			interfaceTabButton2.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.5, 0.2, "MM\\BlankExtraWideButtonUp", interfaceTabPanel, currentController);
			interfaceTabButton2.InitButton("MM\\BlankExtraWideButtonDown", content);
			interfaceTabButton2.parentPanel = interfaceTabPanel;
			interfaceTabButton2.visible = true;
			interfaceTabButton2.buttonDown = false;
			interfaceTabPanel.interfaceObjects.Add(interfaceTabButton2);
			InterfacePanel interfacePanel11 = new InterfacePanel();
			// Both content panels share the name "buildingCommands". They are told apart only by
			// the object references stored in each button's tabPanel.
			interfacePanel11.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\BlankPanel", interfaceTabPanel, currentController);
			interfacePanel11.visible = false;
			InterfaceScrollPanel interfaceScrollPanel2 = new InterfaceScrollPanel();
			interfaceScrollPanel2.arrowScale = 0.05f;
			interfaceScrollPanel2.Init("Game", "tradeRoutes", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.975, 1.0, "MM\\MenuPanel3", interfacePanel11, currentController);
			interfaceScrollPanel2.visible = true;
			interfaceScrollPanel2.scrollItemHeight = 0.5f;
			interfacePanel11.interfaceObjects.Add(interfaceScrollPanel2);
			interfaceTabPanel.interfaceObjects.Add(interfacePanel11);
			interfaceTabButton2.tabPanel = interfacePanel11;
			// Both buttons are registered with the tab panel in order, colonies first and then
			// trade routes.
			interfaceTabPanel.tabButtons.Add(interfaceTabButton);
			interfaceTabPanel.tabButtons.Add(interfaceTabButton2);
			interfacePanel.interfaceObjects.Add(interfaceTabPanel);
			this.interfaceObjects.Add(interfacePanel);
		}

		/// <summary>
		/// Whatever the cursor test finds, every call ends by handing the input to the base
		/// Interact.
		/// </summary>
		public override void Interact(double mX, double mY, bool mL, bool mR)
		{
			// The comparisons are strict, so a cursor exactly on an edge counts as outside.
			bool cursorInside = mX > this.upperLeft.X && mX < this.lowerRight.X && mY > this.upperLeft.Y && mY < this.lowerRight.Y;
			if (cursorInside && this.isVisible)
			{
				for (int i = 0; i < this.interfaceObjects.Count; i++)
				{
					bool visible = this.interfaceObjects[i].visible;
				}
			}
			base.Interact(mX, mY, mL, mR);
		}

		/// <summary>
		/// Runs every frame. It decides visibility from the current selection, and when a moon is
		/// chosen it rewrites each named readout before the base Update runs.
		/// </summary>
		public override void Update(double mX, double mY, bool mL, bool mR)
		{
			// selectedMoon is cleared each frame, so a deselected moon stops feeding
			// DrawUnitsPanel, which skips its work when this is null.
			this.selectedMoon = null;
			bool moonSelected = false;
			// The panel starts each frame visible. A later step can only turn it off.
			this.visible = true;

			// Moon selections are only examined when the visible system is not a solar system;
			// otherwise moonSelected stays false and the panel hides.
			if (!controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].isSolarSystem)
			{
				for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
				{
					// A result of -1 means the selected index matches no active object, and that
					// entry is skipped.
					int objectIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
					if (objectIndex != -1)
					{
						if (controller.controllerGame.ActiveObjects[objectIndex].isCelestialBody)
						{
							moonSelected = true;
							if (this.selectedMoon == null)
							{
								// Only the first celestial body in the selection is shown; later
								// ones still set moonSelected but do not replace it.
								this.selectedMoon = (CelestialBody)controller.controllerGame.ActiveObjects[objectIndex];
							}
						}
						else
						{
							// Any selected object that is not a celestial body hides the panel,
							// even if a moon is also selected. moonSelected can still be true, so
							// the text refresh below still runs.
							this.visible = false;
						}
					}
				}
			}
			if (!moonSelected)
			{
				this.visible = false;
			}
			if (moonSelected)
			{
				// Only direct children are checked, by exact name. Each matched name appears once
				// in that list.
				for (int j = 0; j < this.interfaceObjects.Count; j++)
				{
					if (this.interfaceObjects[j].name == "coloniesTitle")
					{
						// This shows connecting modules over upgrade nodes. For example, 2 modules
						// on a moon with 5 nodes gives "Colonies: 2/5".
						this.interfaceObjects[j].objectText = "Colonies: " + this.selectedMoon.upgradeConnectingModules.Count.ToString() + "/" + this.selectedMoon.upgradeNodes.Count.ToString();
					}
					if (this.interfaceObjects[j].name == "tradeTitle")
					{
						this.interfaceObjects[j].objectText = "Trade Routes: " + this.selectedMoon.tradeRoutes.Count.ToString();
					}
					if (this.interfaceObjects[j].name == "moonTitle")
					{
						this.interfaceObjects[j].objectText = this.selectedMoon.objectName;
					}
					if (this.interfaceObjects[j].name == "moonOwnerInfo")
					{
						this.interfaceObjects[j].objectText = this.selectedMoon.owner;
						// The owner text takes the colour of the last player whose factionName
						// equals the owner. If no player matches, the colour from an earlier
						// frame, or the default, stays.
						for (int k = 0; k < controller.controllerGame.level1.players.Count; k++)
						{
							if (controller.controllerGame.level1.players[k].factionName == this.selectedMoon.owner)
							{
								this.interfaceObjects[j].textColor = controller.controllerGame.level1.players[k].color;
							}
						}
					}
					if (this.interfaceObjects[j].name == "atmoInfo")
					{
						// This keeps one decimal place by truncation. For example, 0.4567 × 1000 =
						// 456.7, cast to 456, divided by 10 gives "45.6%". A value of 0.5 gives
						// "50%".
						this.interfaceObjects[j].objectText = ((int)(this.selectedMoon.atmosphereStrength * 1000f) / 10f).ToString() + "%";
					}
					if (this.interfaceObjects[j].name == "atmoEfficiencyInfo")
					{
						// The cast truncates toward zero, so 20.9 is shown as "+20%".
						this.interfaceObjects[j].objectText = "+" + ((int)this.selectedMoon.atmoEfficency).ToString() + "%";
					}
					if (this.interfaceObjects[j].name == "commerceInfo")
					{
						// Both radii are truncated. For example, 250.7 and 1000.0 show as "250 /
						// 1000".
						this.interfaceObjects[j].objectText = ((int)this.selectedMoon.influenceRadius).ToString() + " / " + ((int)this.selectedMoon.maxInfluenceRadius).ToString();
					}
					if (this.interfaceObjects[j].name == "commerceIncomeInfo")
					{
						this.interfaceObjects[j].objectText = ((int)this.selectedMoon.commerceIncome).ToString();
					}
				}
			}
			// The base Update runs after the text is written, with this frame's visibility already
			// decided.
			base.Update(mX, mY, mL, mR);
		}

		/// <summary>
		/// This method does no drawing itself. It only pushes the selected moon's values into the
		/// two stored bars, and does nothing when Update found no moon.
		/// </summary>
		public override void DrawUnitsPanel(Game1 game, int mW, int mH)
		{
			if (this.selectedMoon != null)
			{
				// The fill is the commerce ratio. For example, a radius of 250 with a maximum of
				// 1000 gives a quarter-full bar.
				this.commerceBar.percentDone = this.selectedMoon.influenceRadius / this.selectedMoon.maxInfluenceRadius;
				this.commerceBar.objectColor = new Color(255, 255, 0);
				// atmosphereStrength is used directly as the fill fraction. It is the same value
				// that Update shows as a percent, so 0.5 gives a half bar and "50%".
				this.atmoBar.percentDone = this.selectedMoon.atmosphereStrength;
				this.atmoBar.objectColor = new Color(0, 227, 255);
			}
		}

		/// <summary>
		/// Set only in Init. DrawUnitsPanel needs it to be non-null whenever selectedMoon is
		/// non-null.
		/// </summary>
		public InterfaceProgressBar commerceBar;

		public InterfaceProgressBar atmoBar;

		/// <summary>
		/// This starts as a fresh CelestialBody, so it is non-null until the first Update clears it
		/// or replaces it with the selected body.
		/// </summary>
		public CelestialBody selectedMoon = new CelestialBody();
	}
}
