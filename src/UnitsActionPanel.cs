/*
 * Builds and drives a unit command panel for the current selection. It has a top strip of four
 * stance groups (icon, framed count that also works as a filter button, hover tooltips) and a
 * scrollable grid of action buttons. Init creates every child once. Update runs each frame: it
 * tallies stances among selected objects found in the game's active list, writes the counts, hides
 * the panel when nothing qualifying is selected, and trims the shared selection when a count
 * button is pressed. DrawUnitsPanel tallies which actions the selection supports, hides all action
 * buttons, then re-shows and places the tallied ones six per row, moving two highlight overlays
 * onto the button being targeted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Action buttons, their tooltips and both highlights go straight into this panel's own
    /// interfaceObjects list rather than into the action backdrop's list. That flat placement is
    /// what lets DrawUnitsPanel find them by name or data type in one pass over interfaceObjects. A
    /// new action added somewhere else would be missed by the hide and show loops.
    /// </summary>
    public class UnitsActionPanel : InterfaceObject
    {
        /// <summary>
        /// DrawUnitsPanel sets this to the number of distinct action types it tallied, not the
        /// number of units. It is overwritten on every draw, so it only reflects the selection as
        /// of the most recent draw.
        /// </summary>
        public int numberOfAbilities;
        
        /// <summary>
        /// Init replaces this initializer instance before any action button is built. Each button
        /// and count label stores this field's value as its parentScrollPanel at creation. The
        /// assignment in Init must therefore stay ahead of the InitActionPortrait calls, or the
        /// buttons would keep the discarded instance. DrawUnitsPanel later reads its storagePanel
        /// rows and scrollPosition to lay the buttons out.
        /// </summary>
        private InterfaceScrollPanel unitsActionScrollPanel = new InterfaceScrollPanel();

        /// <summary>
        /// The four count buttons are fields, unlike the icon and frame buttons, because Update
        /// rewrites their text every frame and reads their pressed flag to filter the selection.
        /// </summary>
        private InterfaceUnitButton AggressiveStanceCount = new InterfaceUnitButton();
        private InterfaceUnitButton DefensiveStanceCount = new InterfaceUnitButton();
        private InterfaceUnitButton HoldPositionStanceCount = new InterfaceUnitButton();
        private InterfaceUnitButton HoldFireStanceCount = new InterfaceUnitButton();

        //reference for highlighting selected ability for targeting process
        private InterfacePanel currentTargetableHighlight; 
        /// <summary>
        /// A second overlay that always receives the same offset and size as the first highlight.
        /// It is the flashing, tinted, half-transparent layer, while the first shows the
        /// pressed-portrait art.
        /// </summary>
        private InterfacePanel currentTargetableHighlight2;

        /// <summary>
        /// Per-frame tallies of selected objects in each stance. Update zeroes and rebuilds them on
        /// every call before reading them, so nothing carries over between frames.
        /// </summary>
        private int aggressiveStanceNum;
        private int defensiveStanceNum;
        private int holdPositionStanceNum;
        private int holdFireStanceNum;

        /// <summary>
        /// Builds the whole widget tree once, in this order: full backdrop, stance strip with its
        /// four groups, action backdrop, scroll panel, action buttons, and finally the two
        /// highlights. Every child receives the same content manager, screen size Sw by Sh and
        /// controller that this panel was given.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base initialization runs before any child is created, since every child below is
            // given this panel, or one of its descendants, as parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel unitsBackgroundPanel = new InterfacePanel();
            // Full-size backdrop at offset 0,0 with size 1.0 by 1.0. It shares the name
            // "unitsBackground" with the stance strip and the action backdrop. DrawUnitsPanel
            // forces every child with that name visible, so all three are re-shown on each draw.
            unitsBackgroundPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            unitsBackgroundPanel.visible = true;
            unitsBackgroundPanel.alpha = 1.0f;
            interfaceObjects.Add(unitsBackgroundPanel);

            InterfacePanel stanceActionPanel = new InterfacePanel();

            stanceActionPanel = new InterfacePanel();
            // The stance strip starts 0.0255 in and 0.01 down, spanning 0.97 of the width and
            // 0.215 of the height. Every stance widget below is passed this strip as parent, so
            // the offsets they are given are against the strip, not the whole panel.
            stanceActionPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0255, 0.01, 0.97, 0.215, "MM\\MenuPanel3ExtraWide", this, currentController);
            stanceActionPanel.visible = true;

            //stance buttons
            //aggressive
            InterfaceUnitButton AggressiveStanceButton = new InterfaceUnitButton();
            // Each stance group takes a quarter of the strip. The icon sits at 0.015 + k × 0.25
            // with width 0.125, and the frame and count sit 0.125 further right. For hold fire (k
            // = 3) the frame runs from 0.89 to 0.99, so the four groups just fit.
            AggressiveStanceButton.Init("Game", "AggressiveStance", content, GraphicsDevice, Sw, Sh, 0.0150f, 0, 0.125, 1.0, "MM\\AggressiveStanceButtonUp", stanceActionPanel, currentController);
            AggressiveStanceButton.InitButton("MM\\AggressiveStanceButtonDown", content);
            AggressiveStanceButton.fullscreen = false;
            AggressiveStanceButton.mouseOverInfo = new InterfacePanel();
            // The tooltip is created with this panel as parent but appended to the stance strip's
            // child list, and starts hidden. No code in this class shows it again.
            AggressiveStanceButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            AggressiveStanceButton.mouseOverInfo.visible = false;

            InterfacePanel mouseOverInfoText = new InterfacePanel();
            // Title line of the tooltip, in the gold text colour used by every tooltip title in
            // this panel.
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", AggressiveStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Aggressive Stance";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            AggressiveStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            mouseOverInfoText = new InterfacePanel();
            // The description line sits lower (vertical offset 0.5) with a smaller font and font
            // type 2. This same two-line layout is repeated for every tooltip here, so a change to
            // one should be mirrored in the others.
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", AggressiveStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.75f;
            mouseOverInfoText.objectText = "-Units will move to attack within sight range";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.fontType = 2;
            AggressiveStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            // The tooltip is added to the strip before its button, so the two sit next to each
            // other in the strip's list.
            stanceActionPanel.interfaceObjects.Add(AggressiveStanceButton.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(AggressiveStanceButton);

            InterfaceUnitButton AggressiveStanceFrame = new InterfaceUnitButton();
            // Frame behind the count, with the same left edge as the count button but slightly
            // wider (0.1 against 0.0925) and full height. It is tinted with the brown shared by
            // all four frames.
            AggressiveStanceFrame.Init("Game", "CountBackground", content, GraphicsDevice, Sw, Sh, 0.0150f +0.1250f, 0, 0.1, 1.0, "IB\\ButtonSquareUp", stanceActionPanel, currentController);
            AggressiveStanceFrame.InitButton("IB\\ButtonSquareDown", content);
            AggressiveStanceFrame.visible = true;
            AggressiveStanceFrame.objectColor = new Color(175, 110, 64, 255);
            stanceActionPanel.interfaceObjects.Add(AggressiveStanceFrame);

            AggressiveStanceCount = new InterfaceUnitButton();
            // The count button overlays its frame. Its up and down textures are both the blank
            // panel, so only its text shows. The initial "0" lasts only until the first Update,
            // which writes the tally or an empty string.
            AggressiveStanceCount.Init("Game", "AggressiveStanceCount", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.1250f, 0, 0.0925, 0.90, "MM\\BlankPanel", stanceActionPanel, currentController);
            AggressiveStanceCount.InitButton("MM\\BlankPanel", content);
            AggressiveStanceCount.fullscreen = false;
            AggressiveStanceCount.hasText = true;
            AggressiveStanceCount.fontSize *= 1.1f;
            AggressiveStanceCount.objectText = "0";
            AggressiveStanceCount.textCentered = true;
            AggressiveStanceCount.textCenteredVert = true;
            AggressiveStanceCount.textColor = new Color(0, 150, 0);
            AggressiveStanceCount.mouseOverInfo = new InterfacePanel();
            // Count-button tooltip, built like the icon tooltip but with only a title line,
            // telling the player that clicking selects that stance's units.
            AggressiveStanceCount.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            AggressiveStanceCount.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", AggressiveStanceCount.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Select Aggressive Stance Units";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            AggressiveStanceCount.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(AggressiveStanceCount.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(AggressiveStanceCount);

            //defensive
            InterfaceUnitButton DefensiveStanceButton = new InterfaceUnitButton();
            // Defensive group: k = 1, so the icon starts at 0.265 and the frame and count at 0.39.
            DefensiveStanceButton.Init("Game", "DefensiveStance", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.2500f, 0, 0.125, 1.0, "MM\\DefensiveStanceButtonUp", stanceActionPanel, currentController);
            DefensiveStanceButton.InitButton("MM\\DefensiveStanceButtonDown", content);
            DefensiveStanceButton.fullscreen = false;
            DefensiveStanceButton.mouseOverInfo = new InterfacePanel();
            DefensiveStanceButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            DefensiveStanceButton.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", DefensiveStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Defensive Stance";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            DefensiveStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", DefensiveStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.75f;
            mouseOverInfoText.objectText = "-Units will move and rotate to respond to attacks";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.fontType = 2;
            DefensiveStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(DefensiveStanceButton.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(DefensiveStanceButton);

            InterfaceUnitButton DefensiveStanceFrame = new InterfaceUnitButton();
            DefensiveStanceFrame.Init("Game", "CountBackground", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.2500f + 0.1250f, 0, 0.1, 1.0, "IB\\ButtonSquareUp", stanceActionPanel, currentController);
            DefensiveStanceFrame.InitButton("IB\\ButtonSquareDown", content);
            DefensiveStanceFrame.visible = true;
            DefensiveStanceFrame.objectColor = new Color(175, 110, 64, 255);
            stanceActionPanel.interfaceObjects.Add(DefensiveStanceFrame);

            DefensiveStanceCount = new InterfaceUnitButton();
            DefensiveStanceCount.Init("Game", "DefensiveStanceCount", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.2500f + 0.1250f, 0, 0.0925, 0.90, "MM\\BlankPanel", stanceActionPanel, currentController);
            DefensiveStanceCount.InitButton("MM\\BlankPanel", content);
            DefensiveStanceCount.fullscreen = false;
            DefensiveStanceCount.hasText = true;
            DefensiveStanceCount.fontSize *= 1.1f;
            DefensiveStanceCount.objectText = "0";
            DefensiveStanceCount.textCentered = true;
            DefensiveStanceCount.textCenteredVert = true;
            // The four count buttons share identical layout values and differ only in name and
            // text colour.
            DefensiveStanceCount.textColor = new Color(0, 115, 150);
            DefensiveStanceCount.mouseOverInfo = new InterfacePanel();
            DefensiveStanceCount.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            DefensiveStanceCount.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", DefensiveStanceCount.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Select Defensive Stance Units";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            DefensiveStanceCount.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(DefensiveStanceCount.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(DefensiveStanceCount);

            //holdPosition
            InterfaceUnitButton HoldPositionStanceButton = new InterfaceUnitButton();
            // Hold-position group: k = 2, so the icon starts at 0.515 and the frame and count at
            // 0.64.
            HoldPositionStanceButton.Init("Game", "HoldPositionStance", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.5000f, 0, 0.125, 1.0, "MM\\HoldPositionStanceButtonUp", stanceActionPanel, currentController);
            HoldPositionStanceButton.InitButton("MM\\HoldPositionStanceButtonDown", content);
            HoldPositionStanceButton.fullscreen = false;
            HoldPositionStanceButton.mouseOverInfo = new InterfacePanel();
            HoldPositionStanceButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            HoldPositionStanceButton.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", HoldPositionStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Hold Position Stance";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            HoldPositionStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", HoldPositionStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.75f;
            mouseOverInfoText.objectText = "-Units hold current position and rotation";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.fontType = 2;
            HoldPositionStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(HoldPositionStanceButton.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(HoldPositionStanceButton);

            InterfaceUnitButton HoldPositionStanceFrame = new InterfaceUnitButton();
            HoldPositionStanceFrame.Init("Game", "CountBackground", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.5000f + 0.1250f, 0, 0.1, 1.0, "IB\\ButtonSquareUp", stanceActionPanel, currentController);
            HoldPositionStanceFrame.InitButton("IB\\ButtonSquareDown", content);
            HoldPositionStanceFrame.visible = true;
            HoldPositionStanceFrame.objectColor = new Color(175, 110, 64, 255);
            stanceActionPanel.interfaceObjects.Add(HoldPositionStanceFrame);

            HoldPositionStanceCount = new InterfaceUnitButton();
            HoldPositionStanceCount.Init("Game", "HoldPositionStanceCount", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.5000f + 0.125f, 0, 0.0925, 0.90, "MM\\BlankPanel", stanceActionPanel, currentController);
            HoldPositionStanceCount.InitButton("MM\\BlankPanel", content);
            HoldPositionStanceCount.fullscreen = false;
            HoldPositionStanceCount.hasText = true;
            HoldPositionStanceCount.fontSize *= 1.1f;
            HoldPositionStanceCount.objectText = "0";
            HoldPositionStanceCount.textCentered = true;
            HoldPositionStanceCount.textCenteredVert = true;
            HoldPositionStanceCount.textColor = new Color(155, 155, 32);
            HoldPositionStanceCount.mouseOverInfo = new InterfacePanel();
            HoldPositionStanceCount.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            HoldPositionStanceCount.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", HoldPositionStanceCount.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Select Hold Position Stance Units";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            HoldPositionStanceCount.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(HoldPositionStanceCount.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(HoldPositionStanceCount);

            //holdFire
            InterfaceUnitButton HoldFireStanceButton = new InterfaceUnitButton();
            // Hold-fire group: k = 3, so the icon starts at 0.765 and the frame and count at 0.89.
            HoldFireStanceButton.Init("Game", "HoldFireStance", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.7500f, 0, 0.125, 1.0, "MM\\HoldFireStanceButtonUp", stanceActionPanel, currentController);
            HoldFireStanceButton.InitButton("MM\\HoldFireStanceButtonDown", content);
            HoldFireStanceButton.fullscreen = false;
            HoldFireStanceButton.mouseOverInfo = new InterfacePanel();
            HoldFireStanceButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            HoldFireStanceButton.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", HoldFireStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Hold Fire Stance";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            HoldFireStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", HoldFireStanceButton.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.75f;
            mouseOverInfoText.objectText = "-Units will not rotate or attack";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.fontType = 2;
            HoldFireStanceButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);

            stanceActionPanel.interfaceObjects.Add(HoldFireStanceButton.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(HoldFireStanceButton);

            InterfaceUnitButton HoldFireStanceFrame = new InterfaceUnitButton();
            HoldFireStanceFrame.Init("Game", "CountBackground", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.7500f + 0.1250f, 0, 0.1, 1.0, "IB\\ButtonSquareUp", stanceActionPanel, currentController);
            HoldFireStanceFrame.InitButton("IB\\ButtonSquareDown", content);
            HoldFireStanceFrame.visible = true;
            HoldFireStanceFrame.objectColor = new Color(175, 110, 64, 255);
            stanceActionPanel.interfaceObjects.Add(HoldFireStanceFrame);

            HoldFireStanceCount = new InterfaceUnitButton();
            HoldFireStanceCount.Init("Game", "HoldFireStanceCount", content, GraphicsDevice, Sw, Sh, 0.0150f + 0.7500f + 0.1250f, 0.0, 0.0925, 0.90, "MM\\BlankPanel", stanceActionPanel, currentController);
            HoldFireStanceCount.InitButton("MM\\BlankPanel", content);
            HoldFireStanceCount.fullscreen = false;
            HoldFireStanceCount.hasText = true;
            HoldFireStanceCount.fontSize *= 1.1f;
            HoldFireStanceCount.objectText = "0";
            HoldFireStanceCount.textCentered = true;
            HoldFireStanceCount.textCenteredVert = true;
            HoldFireStanceCount.textColor = new Color(155, 0, 0);
            HoldFireStanceCount.mouseOverInfo = new InterfacePanel();
            HoldFireStanceCount.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            HoldFireStanceCount.mouseOverInfo.visible = false;

            mouseOverInfoText = new InterfacePanel();
            mouseOverInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", HoldFireStanceCount.mouseOverInfo, currentController);
            mouseOverInfoText.visible = true;
            mouseOverInfoText.hasText = true;
            mouseOverInfoText.fontSize *= 0.975f;
            mouseOverInfoText.objectText = "Select Hold Fire Stance Units";
            mouseOverInfoText.textCentered = false;
            mouseOverInfoText.textColor = new Color(237, 217, 127);
            HoldFireStanceCount.mouseOverInfo.interfaceObjects.Add(mouseOverInfoText);


            stanceActionPanel.interfaceObjects.Add(HoldFireStanceCount.mouseOverInfo);
            stanceActionPanel.interfaceObjects.Add(HoldFireStanceCount);

            // The strip is added to this panel only after all its children are in place, and it
            // stays a single entry in this panel's list.
            interfaceObjects.Add(stanceActionPanel);

            //units action scroll panel

            InterfacePanel unitsActionPanel = new InterfacePanel();
            // Backdrop for the action grid, placed below the strip (0.27 down, 0.685 high). It is
            // the parent passed to every action button and to both highlights, and it shares the
            // name "unitsBackground" with the other two backdrops.
            unitsActionPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0585, 0.27, 0.904, 0.685, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            unitsActionPanel.visible = true;
            interfaceObjects.Add(unitsActionPanel);

            unitsActionScrollPanel = new InterfaceScrollPanel();
            // Row height 0.5 matches the 0.5 button height that DrawUnitsPanel assigns, so two
            // rows of actions fill the scroll area. Both values are set before the scroll panel's
            // Init call.
            unitsActionScrollPanel.scrollItemHeight = 0.5f;
            unitsActionScrollPanel.arrowScale = 0.05f;
            // The scroll panel covers exactly the same rectangle as the action backdrop. Its name
            // is also in DrawUnitsPanel's forced-visible list.
            unitsActionScrollPanel.Init("Game", "unitsActionScrollPanel", content, GraphicsDevice, Sw, Sh, 0.0585, 0.27, 0.904, 0.685, "MM\\BlankPanel", this, currentController);
            unitsActionScrollPanel.visible = true;
            interfaceObjects.Add(unitsActionScrollPanel);

            //************* UNIT COMMAND BUTTON
            InterfaceUnitButton actionPortraitButton = new InterfaceUnitButton();
            InterfacePanel mouseOverInfo = new InterfacePanel();
            InterfacePanel unitNumberPanel = new InterfacePanel();

            //************* MERGE FLEETS BUTTON
            InitActionPortrait("Game", "mergeFleets", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\MergeButton", this, currentController, unitsActionPanel, "Merge Fleets", "-Combines all selected fleets into a single fleet", " ");

            //************* CHARGE BUTTON
            InitActionPortrait("Game", "Charge", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\ChargeButton", this, currentController, unitsActionPanel, "Charge", "-Temporary Speed Boost (50 energy)", " ");

            //abilities ***************
            InitActionPortraitTargetable("Game", "ability_Snipe1", "ABTypeTargetUnit", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "HexB\\hexBSnipe", this, currentController, unitsActionPanel, "Snipe", "-Fires Heavy Laser Bolt (50 energy)", " ");
            // Aimable ability buttons are named exactly like the strings a unit carries in
            // currentAbilities, because DrawUnitsPanel shows a button only when a tallied type
            // equals its name. The third argument becomes objectDataType, marking the ability as
            // unit-targeted or ground-targeted. A new ability needs a button here whose name
            // matches its string exactly.
            InitActionPortraitTargetable("Game", "ability_Smash1", "ABTypeTargetGround", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "HexB\\hexBSmash", this, currentController, unitsActionPanel, "Smash", "-Ram the target area (50 energy)", " ");
            InitActionPortraitTargetable("Game", "ability_EMP1", "ABTypeTargetGround", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "HexB\\hexBEMP", this, currentController, unitsActionPanel, "EMP", "-Fires EMP Missile (50 energy)", " ");
            InitActionPortraitTargetable("Game", "ability_Fracture1", "ABTypeTargetUnit", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "HexB\\hexPSpecial1", this, currentController, unitsActionPanel, "Fracture Shot", "-Projectiles fracture into smaller shards (50 energy)", " ");

            //************* DEPLOY BUTTON
            InitActionPortrait("Game", "deploy", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\DeployButton", this, currentController, unitsActionPanel, "Deploy", "-Deploy into Command Center", " ");

            //TOGGLES ***************
            //Tractor Beams
            InitActionPortrait("Game", "ReversePolarityNeg", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\TractorRepelButtonUp", this, currentController, unitsActionPanel, "Reverse Polarity", "-Set Tractor Beams to Repel Targets", " ");
            // The two polarity buttons share a title but differ in name. DrawUnitsPanel offers one
            // or the other per unit, depending on whether any of that unit's weapons already has
            // polarity -1.
            InitActionPortrait("Game", "ReversePolarityPos", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\TractorAttractButtonUp", this, currentController, unitsActionPanel, "Reverse Polarity", "-Set Tractor Beams to Attract Targets", " ");
            // The shield pair works the same way. A fighter group is offered SetFighterShielded
            // while its isShieldedFighter is false, and SetFighterUnShielded once it is true.
            InitActionPortrait("Game", "SetFighterShielded", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\FShieldOnB", this, currentController, unitsActionPanel, "Activate Fighter Shields", "-Fighters gain directional shields, but cannot attack", " ");
            InitActionPortrait("Game", "SetFighterUnShielded", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\FShieldOffB", this, currentController, unitsActionPanel, "Deactivate Fighter Shields", "-Fighters return to regular combat mode", " ");

            //******** TARGETABLE HIGHLIGHT
            currentTargetableHighlight = new InterfacePanel();
            // Highlight created at a placeholder spot with one button's width. DrawUnitsPanel
            // moves it onto the button whose name equals the input controller's
            // targetingAbilityType, and shows it only while targetingAbilityActive is set.
            currentTargetableHighlight.Init("Game", "currentTargetableHighlight", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1.0, "UnitP\\PortraitButtonDown", unitsActionPanel, currentController);
            currentTargetableHighlight.visible = true;
            interfaceObjects.Add(currentTargetableHighlight);

            currentTargetableHighlight2 = new InterfacePanel();
            // This layer flashes with a 0.66 period at half alpha with a reddish tint. Both
            // highlights are added after every action button.
            currentTargetableHighlight2.Init("Game", "currentTargetableHighlight2", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1.0, "MM\\WhiteBar", unitsActionPanel, currentController);
            currentTargetableHighlight2.visible = true;
            currentTargetableHighlight2.flashing = true;
            currentTargetableHighlight2.flashPeriod = 0.66f;
            currentTargetableHighlight2.alpha = 0.50f;
            currentTargetableHighlight2.objectColor = new Color(255, 128, 128);
            interfaceObjects.Add(currentTargetableHighlight2);
        }

        /// <summary>
        /// Creates one aimable ability button, its two-line tooltip and its count label, then
        /// appends the tooltip and the button to this panel's list. The button is always created at
        /// offset 0,0 with size 0.2 by 1.0 under unitDescriptionBackground.
        /// </summary>
        public void InitActionPortraitTargetable(string currentInterfaceName, string currentName, string inTargetType, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceButton actionPortraitButton = new InterfaceButton();
            InterfacePanel mouseOverInfo = new InterfacePanel();
            InterfacePanel unitNumberPanel = new InterfacePanel();

            actionPortraitButton = new InterfaceButton();
            // Placeholder geometry only: DrawUnitsPanel overwrites the offset and size before the
            // button is ever shown.
            actionPortraitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1.0, filename, unitDescriptionBackground, currentController);
            // Aimable abilities use the hex ability down texture as pressed art, unlike the
            // portrait-style toggle buttons.
            actionPortraitButton.InitButton("A\\hexAbilityDown", content);
            actionPortraitButton.visible = true;
            // The scroll panel link is set on the button and again on its count label below.
            // DrawUnitsPanel also hides and disables the button when its row scrolls out of view.
            actionPortraitButton.hasParentScrollPanel = true;
            actionPortraitButton.parentScrollPanel = unitsActionScrollPanel;
            // The target type is stored as objectDataType. DrawUnitsPanel's hide pass hides every
            // child whose data type is ABTypeTargetUnit or ABTypeTargetGround before re-showing
            // the ones the selection supports.
            actionPortraitButton.objectDataType = inTargetType;

            //mouseover
            actionPortraitButton.mouseOverInfo = new InterfacePanel();
            // Tooltip with this panel as parent, hidden at start and filled with the title and
            // description lines below.
            actionPortraitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            actionPortraitButton.mouseOverInfo.visible = false;

            //full unit name
            mouseOverInfo = new InterfacePanel();
            mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", actionPortraitButton.mouseOverInfo, currentController);
            mouseOverInfo.visible = true;
            mouseOverInfo.hasText = true;
            mouseOverInfo.fontSize *= 0.975f;
            mouseOverInfo.objectText = unitFullName;
            mouseOverInfo.textCentered = false;
            mouseOverInfo.textColor = new Color(237, 217, 127);
            actionPortraitButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfo);


            //unit special description
            mouseOverInfo = new InterfacePanel();
            mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", actionPortraitButton.mouseOverInfo, currentController);
            mouseOverInfo.visible = true;
            mouseOverInfo.hasText = true;
            mouseOverInfo.fontSize *= 0.75f;
            mouseOverInfo.objectText = mouseOverDescription;
            mouseOverInfo.textCentered = false;
            mouseOverInfo.fontType = 2;
            actionPortraitButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfo);

            // The tooltip goes into this panel's list ahead of the button, not into the button's
            // own children.
            interfaceObjects.Add(actionPortraitButton.mouseOverInfo);

            unitNumberPanel = new InterfacePanel();
            // Count label in the button's lower-right quarter (offset and size 0.5). The name
            // "unitNumber" is how DrawUnitsPanel finds it to write how many selected objects offer
            // the action. It starts as a single space, so nothing shows before the first draw.
            unitNumberPanel.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", actionPortraitButton, currentController);
            unitNumberPanel.visible = true;
            unitNumberPanel.hasText = true;
            unitNumberPanel.fontSize *= 1.0f;
            unitNumberPanel.objectText = " ";
            unitNumberPanel.textCentered = true;
            unitNumberPanel.textCenteredVert = true;
            unitNumberPanel.hasParentScrollPanel = true;
            unitNumberPanel.parentScrollPanel = unitsActionScrollPanel;
            actionPortraitButton.interfaceObjects.Add(unitNumberPanel);

            // The button is appended after its tooltip, so each action adds two entries to this
            // panel's list.
            interfaceObjects.Add(actionPortraitButton);
        }

        /// <summary>
        /// Builds the same button, tooltip and count label as InitActionPortraitTargetable, with
        /// three differences. It uses an InterfaceUnitButton and the portrait down texture, and it
        /// tags every button ABTypeToggle, including merge, charge and deploy.
        /// </summary>
        public void InitActionPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton actionPortraitButton = new InterfaceUnitButton();
            InterfacePanel mouseOverInfo = new InterfacePanel();
            InterfacePanel unitNumberPanel = new InterfacePanel();

            actionPortraitButton = new InterfaceUnitButton();
            // Same placeholder geometry as the aimable buttons, replaced by DrawUnitsPanel before
            // display.
            actionPortraitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1.0, filename, unitDescriptionBackground, currentController);
            actionPortraitButton.InitButton("UnitP\\PortraitButtonDown", content);
            actionPortraitButton.visible = true;
            actionPortraitButton.hasParentScrollPanel = true;
            actionPortraitButton.parentScrollPanel = unitsActionScrollPanel;
            // The ABTypeToggle tag alone is enough for DrawUnitsPanel's hide pass to catch this
            // button, whatever its name.
            actionPortraitButton.objectDataType = "ABTypeToggle";

            //mouseover
            actionPortraitButton.mouseOverInfo = new InterfacePanel();
            actionPortraitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            actionPortraitButton.mouseOverInfo.visible = false;

            //full unit name
            mouseOverInfo = new InterfacePanel();
            mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.1, "MM\\BlankPanel", actionPortraitButton.mouseOverInfo, currentController);
            mouseOverInfo.visible = true;
            mouseOverInfo.hasText = true;
            mouseOverInfo.fontSize *= 0.975f;
            mouseOverInfo.objectText = unitFullName;
            mouseOverInfo.textCentered = false;
            mouseOverInfo.textColor = new Color(237, 217, 127);
            actionPortraitButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfo);


            //unit special description
            mouseOverInfo = new InterfacePanel();
            mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", actionPortraitButton.mouseOverInfo, currentController);
            mouseOverInfo.visible = true;
            mouseOverInfo.hasText = true;
            mouseOverInfo.fontSize *= 0.75f;
            mouseOverInfo.objectText = mouseOverDescription;
            mouseOverInfo.textCentered = false;
            mouseOverInfo.fontType = 2;
            actionPortraitButton.mouseOverInfo.interfaceObjects.Add(mouseOverInfo);

            interfaceObjects.Add(actionPortraitButton.mouseOverInfo);

            unitNumberPanel = new InterfacePanel();
            // The same "unitNumber" count label as the aimable version, which DrawUnitsPanel fills
            // the same way.
            unitNumberPanel.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", actionPortraitButton, currentController);
            unitNumberPanel.visible = true;
            unitNumberPanel.hasText = true;
            unitNumberPanel.fontSize *= 1.0f;
            unitNumberPanel.objectText = " ";
            unitNumberPanel.textCentered = true;
            unitNumberPanel.textCenteredVert = true;
            unitNumberPanel.hasParentScrollPanel = true;
            unitNumberPanel.parentScrollPanel = unitsActionScrollPanel;
            actionPortraitButton.interfaceObjects.Add(unitNumberPanel);

            interfaceObjects.Add(actionPortraitButton);
        } 

        /// <summary>
        /// Interaction is left entirely to the base class.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Per-frame selection bookkeeping, in this order: tally stances, write the four count
        /// texts, set this panel's visibility, apply the count-button filters, then call the base
        /// update last.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Tallies restart from zero on every call.
            aggressiveStanceNum = 0;
            defensiveStanceNum = 0;
            holdPositionStanceNum = 0;
            holdFireStanceNum = 0;

            bool activeSelection = false;
            // Walks the shared selection list in the controller's game. Each entry is an
            // identifier that FindObjectWithIndex resolves to a position in ActiveObjects.
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // An index of -1 means the identifier was not found among the active objects. Such
                // entries affect neither the visibility check nor the tallies.
                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if(index != -1)
                {
                    // && binds tighter than ||, so this reads as (not a building and not a
                    // celestial body and not a fleetPortal) or a flagship. A single qualifying
                    // object is enough to keep the panel visible.
                    if (controller.controllerGame.ActiveObjects[index].isBuilding == false && controller.controllerGame.ActiveObjects[index].isCelestialBody == false && controller.controllerGame.ActiveObjects[index].typeOfObject != "fleetPortal" || controller.controllerGame.ActiveObjects[index].typeOfObject == "flagship")
                    {
                        activeSelection = true;
                    }

                    // Stance is compared against exactly four strings. An object with any other
                    // stance is in none of the tallies. Every resolved object is tallied, even one
                    // that failed the check above.
                    if (controller.controllerGame.ActiveObjects[index].unitStance == "aggressive")
                    {
                        aggressiveStanceNum++;
                    }
                    if (controller.controllerGame.ActiveObjects[index].unitStance == "defensive")
                    {
                        defensiveStanceNum++;
                    }
                    if (controller.controllerGame.ActiveObjects[index].unitStance == "holdPosition")
                    {
                        holdPositionStanceNum++;
                    }
                    if (controller.controllerGame.ActiveObjects[index].unitStance == "holdFire")
                    {
                        holdFireStanceNum++;
                    }
                }
            }

            // A zero tally is written as empty text rather than "0", so a stance with no selected
            // units shows an empty frame.
            if (aggressiveStanceNum > 0)
            {
                AggressiveStanceCount.objectText = aggressiveStanceNum.ToString();
            }
            else
            {
                AggressiveStanceCount.objectText = "";
            }

            if (defensiveStanceNum > 0)
            {
                DefensiveStanceCount.objectText = defensiveStanceNum.ToString();
            }
            else
            {
                DefensiveStanceCount.objectText = "";
            }

            if (holdPositionStanceNum > 0)
            {
                HoldPositionStanceCount.objectText = holdPositionStanceNum.ToString();
            }
            else
            {
                HoldPositionStanceCount.objectText = "";
            }

            if (holdFireStanceNum > 0)
            {
                HoldFireStanceCount.objectText = holdFireStanceNum.ToString();
            }
            else
            {
                HoldFireStanceCount.objectText = "";
            }

            //disabling
            visible = false;
            // Visibility is rebuilt every frame: the panel is hidden unless the loop saw a
            // qualifying object. For example, a selection holding only buildings hides the whole
            // panel.
            if (activeSelection)
            {
                visible = true;
            }

            //Stance change logic
            //remove any selected units that don't conform to the required stance rules, unless all selected units are of the selected category
            if (AggressiveStanceCount.pressed)
            {
                // Example: with 3 aggressive and 2 defensive selected, pressing the aggressive
                // count removes the 2 defensive and leaves 3. With all 5 aggressive, the second
                // test sums to 0 and nothing changes. With no aggressive units, the press is
                // ignored.
                if (aggressiveStanceNum > 0 && defensiveStanceNum + holdPositionStanceNum + holdFireStanceNum > 0)
                {
                    // Iterating backwards keeps RemoveAt from shifting entries not yet visited. A
                    // forward loop would skip the element after each removal.
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (index != -1)
                        {
                            // Unresolved entries (index -1) are kept. Every resolved object whose
                            // stance is not "aggressive" is removed, including objects with none
                            // of the four stances. The tallies are not recomputed here; the next
                            // Update sees the trimmed list.
                            if (controller.controllerGame.ActiveObjects[index].unitStance != "aggressive")
                            {
                                controller.controllerGame.selectedObjects.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            // Same filter, keeping only "defensive". If several count buttons report pressed in
            // one call, the filters run in this order on the already trimmed list, each using the
            // tallies taken before any removal.
            if (DefensiveStanceCount.pressed)
            {
                if (defensiveStanceNum > 0 && aggressiveStanceNum + holdPositionStanceNum + holdFireStanceNum > 0)
                {
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (index != -1)
                        {
                            if (controller.controllerGame.ActiveObjects[index].unitStance != "defensive")
                            {
                                controller.controllerGame.selectedObjects.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            // Same filter, keeping only "holdPosition" when other stances are also present.
            if (HoldPositionStanceCount.pressed)
            {
                if (holdPositionStanceNum > 0 && aggressiveStanceNum + defensiveStanceNum + holdFireStanceNum > 0)
                {
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (index != -1)
                        {
                            if (controller.controllerGame.ActiveObjects[index].unitStance != "holdPosition")
                            {
                                controller.controllerGame.selectedObjects.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            // Same filter, keeping only "holdFire" when other stances are also present.
            if (HoldFireStanceCount.pressed)
            {
                if (holdFireStanceNum > 0 && aggressiveStanceNum + defensiveStanceNum + holdPositionStanceNum > 0)
                {
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (index != -1)
                        {
                            if (controller.controllerGame.ActiveObjects[index].unitStance != "holdFire")
                            {
                                controller.controllerGame.selectedObjects.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            // The base update runs only after this panel has set its own visibility and trimmed
            // the selection.
            base.Update(mX, mY, mL, mR);
        }
        
        /// <summary>
        /// Rebuilds the action grid from the game passed in, in three passes: tally the actions the
        /// selection supports, hide every action button, then show and place the tallied ones and
        /// position the targeting highlights.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // Holds one record per distinct action type, in order of first appearance. That order
            // decides each button's slot, so the first type found takes the top-left cell.
            List<UnitsPanelTypeData> observations = new List<UnitsPanelTypeData>();
            // Each selected identifier is resolved as in Update, and unresolved ones add nothing.
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (index != -1)
                {
                    // Fleet-only actions: merging needs another selected fleet, and the outpost
                    // actions depend on what the fleet contains.
                    if (game.ActiveObjects[index].typeOfObject == "fleet")
                    {
                        bool fleetSelected = false;
                        // Looks for any selected fleet at a different ActiveObjects index than
                        // this one.
                        for (int j = 0; j < game.selectedObjects.Count; j++)
                        {
                            int secondFleetSelected = game.FindObjectWithIndex(game.selectedObjects[j]);
                            if (secondFleetSelected != -1)
                            {
                                if (game.ActiveObjects[secondFleetSelected].typeOfObject == "fleet" && secondFleetSelected != index)
                                {
                                    fleetSelected = true;
                                }
                            }
                        }

                        // Each fleet that sees another fleet adds one. Three selected fleets give
                        // mergeFleets a count of 3, and a lone fleet adds nothing.
                        if (fleetSelected)
                        {
                            bool hasObserved = false;

                            // Find-or-add: types stay unique in the list, so at most one record
                            // matches and its count goes up by one; otherwise a new record starts
                            // at 1. Every action below repeats this pattern.
                            for (int j = 0; j < observations.Count; j++)
                            {
                                if (observations[j].type == "mergeFleets")
                                {
                                    hasObserved = true;
                                    observations[j].num += 1;
                                }
                            }

                            if (hasObserved == false)
                            {
                                UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                newObservation.type = "mergeFleets";
                                newObservation.num = 1;
                                observations.Add(newObservation);
                            }
                        }

                        //colony logic actions
                        if (game.ActiveObjects[index].typeOfObject == "fleet")
                        {
                            bool fleetMCSSelected = false;
                            // The fleet's containedObjectIDs are resolved one by one. Finding any
                            // contained object of type mcs marks the fleet, which then adds
                            // exactly one to createOutpostE, however many mcs it holds.
                            for (int j = 0; j < game.ActiveObjects[index].containedObjectIDs.Count; j++)
                            {
                                int containedIndex = game.FindObjectWithIndex(game.ActiveObjects[index].containedObjectIDs[j]);
                                if (containedIndex != -1)
                                {
                                    if (game.ActiveObjects[containedIndex].typeOfObject == "mcs")
                                    {
                                        fleetMCSSelected = true;
                                    }
                                }
                            }

                            if (fleetMCSSelected)
                            {
                                bool hasObserved = false;

                                for (int j = 0; j < observations.Count; j++)
                                {
                                    if (observations[j].type == "createOutpostE")
                                    {
                                        hasObserved = true;
                                        observations[j].num += 1;
                                    }
                                }

                                if (hasObserved == false)
                                {
                                    UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                    newObservation.type = "createOutpostE";
                                    newObservation.num = 1;
                                    observations.Add(newObservation);
                                }
                            }

                            // Same check for contained CommandShip objects, feeding
                            // createOutpostU. A fleet holding both kinds adds to both records.
                            bool fleetUCSSelected = false;
                            for (int j = 0; j < game.ActiveObjects[index].containedObjectIDs.Count; j++)
                            {
                                int containedIndex = game.FindObjectWithIndex(game.ActiveObjects[index].containedObjectIDs[j]);
                                if (containedIndex != -1)
                                {
                                    if (game.ActiveObjects[containedIndex].typeOfObject == "CommandShip")
                                    {
                                        fleetUCSSelected = true;
                                    }
                                }
                            }

                            if (fleetUCSSelected)
                            {
                                bool hasObserved = false;

                                for (int j = 0; j < observations.Count; j++)
                                {
                                    if (observations[j].type == "createOutpostU")
                                    {
                                        hasObserved = true;
                                        observations[j].num += 1;
                                    }
                                }

                                if (hasObserved == false)
                                {
                                    UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                    newObservation.type = "createOutpostU";
                                    newObservation.num = 1;
                                    observations.Add(newObservation);
                                }
                            }
                        }
                    }
                    
                    //charge ability
                    if (game.ActiveObjects[index].hasCharge)
                    {
                        // Each selected object with hasCharge adds one to Charge, whether or not
                        // it is a fleet.
                        bool hasObserved = false;

                        for (int j = 0; j < observations.Count; j++)
                        {
                            if (observations[j].type == "Charge")
                            {
                                hasObserved = true;
                                observations[j].num += 1;
                            }
                        }

                        if (hasObserved == false)
                        {
                            UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                            newObservation.type = "Charge";
                            newObservation.num = 1;
                            observations.Add(newObservation);
                        }
                    }

                    // Every string in currentAbilities is tallied under its own text, which must
                    // equal an ability button's name for anything to show. A string listed twice
                    // on one object counts twice.
                    for (int j = 0; j < game.ActiveObjects[index].currentAbilities.Count; j++)
                    {
                        bool hasObserved = false;

                        for (int k = 0; k < observations.Count; k++)
                        {
                            if (observations[k].type == game.ActiveObjects[index].currentAbilities[j])
                            {
                                hasObserved = true;
                                observations[k].num += 1;
                            }
                        }

                        if (hasObserved == false)
                        {
                            UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                            newObservation.type = game.ActiveObjects[index].currentAbilities[j];
                            newObservation.num = 1;
                            observations.Add(newObservation);
                        }
                    }

                    //count deployable units
                    if (game.ActiveObjects[index].hasDeploy)
                    {
                        // Deploy tally: each object with hasDeploy adds one.
                        bool hasObserved = false;

                        for (int j = 0; j < observations.Count; j++)
                        {
                            if (observations[j].type == "deploy")
                            {
                                hasObserved = true;
                                observations[j].num += 1;
                            }
                        }

                        if (hasObserved == false)
                        {
                            UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                            newObservation.type = "deploy";
                            newObservation.num = 1;
                            observations.Add(newObservation);
                        }
                    }

                    //count allowsReverseTractorBeams
                    if (game.ActiveObjects[index].hasReversePolarity)
                    {
                        // isNeg stays true only if no weapon on any of the object's
                        // selectionObjects has polarity -1. One weapon at -1 makes the object
                        // offer ReversePolarityPos; none at -1, including having no weapons at
                        // all, makes it offer ReversePolarityNeg.
                        bool isNeg = true;
                        for (int j = 0; j < game.ActiveObjects[index].selectionObjects.Count; j++)
                        {
                            for (int k = 0; k < game.ActiveObjects[index].selectionObjects[j].Weapons.Count; k++)
                            {
                                if (game.ActiveObjects[index].selectionObjects[j].Weapons[k].polarity == -1)
                                {
                                    isNeg = false;
                                }
                            }
                        }

                        //negative
                        if (isNeg)
                        {
                            bool hasObserved = false;

                            for (int j = 0; j < observations.Count; j++)
                            {
                                if (observations[j].type == "ReversePolarityNeg")
                                {
                                    hasObserved = true;
                                    observations[j].num += 1;
                                }
                            }

                            if (hasObserved == false)
                            {
                                UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                newObservation.type = "ReversePolarityNeg";
                                newObservation.num = 1;
                                observations.Add(newObservation);
                            }
                        }
                        else
                        {//positive
                            bool hasObserved = false;

                            for (int j = 0; j < observations.Count; j++)
                            {
                                if (observations[j].type == "ReversePolarityPos")
                                {
                                    hasObserved = true;
                                    observations[j].num += 1;
                                }
                            }

                            if (hasObserved == false)
                            {
                                UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                newObservation.type = "ReversePolarityPos";
                                newObservation.num = 1;
                                observations.Add(newObservation);
                            }
                        }
                    }

                    //fighter shield toggle for fighter groups
                    if (game.ActiveObjects[index].isFighterGroup)
                    {
                        // isFighter starts true and is cleared for a shielded group, so each
                        // fighter group lands in exactly one of the two shield records.
                        bool isFighter = true;
                        if (game.ActiveObjects[index].isShieldedFighter)
                        {
                            isFighter = false;
                        }
                        
                        if (isFighter)
                        {
                            bool hasObserved = false;

                            for (int j = 0; j < observations.Count; j++)
                            {
                                if (observations[j].type == "SetFighterShielded")
                                {
                                    hasObserved = true;
                                    observations[j].num += 1;
                                }
                            }

                            if (hasObserved == false)
                            {
                                UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                newObservation.type = "SetFighterShielded";
                                newObservation.num = 1;
                                observations.Add(newObservation);
                            }
                        }
                        else
                        {
                            bool hasObserved = false;

                            for (int j = 0; j < observations.Count; j++)
                            {
                                if (observations[j].type == "SetFighterUnShielded")
                                {
                                    hasObserved = true;
                                    observations[j].num += 1;
                                }
                            }

                            if (hasObserved == false)
                            {
                                UnitsPanelTypeData newObservation = new UnitsPanelTypeData();
                                newObservation.type = "SetFighterUnShielded";
                                newObservation.num = 1;
                                observations.Add(newObservation);
                            }
                        }
                    }
                }
            }

            // Counts distinct types, not units. Three selected objects that each only have Charge
            // give 1.
            numberOfAbilities = observations.Count;

            // Hide pass: every action button is hidden before the layout pass below re-shows the
            // tallied ones. Buttons for actions the selection no longer supports therefore
            // disappear on the next draw.
            for(int i = 0; i < interfaceObjects.Count; i++)
            {
                // Name-based hiding covers the fixed actions. The data-type checks below also
                // catch every aimable ability and every toggle-tagged button.
                if (interfaceObjects[i].name == "mergeFleets" || interfaceObjects[i].name == "createOutpostE" || interfaceObjects[i].name == "createOutpostU" || interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy" || interfaceObjects[i].name == "ReversePolarityNeg" || interfaceObjects[i].name == "ReversePolarityPos" || interfaceObjects[i].name == "SetFighterShielded" || interfaceObjects[i].name == "SetFighterUnShielded")
                {
                    interfaceObjects[i].visible = false;
                }

                if(interfaceObjects[i].objectDataType == "ABTypeTargetUnit")
                {
                    interfaceObjects[i].visible = false;
                }
                if(interfaceObjects[i].objectDataType == "ABTypeTargetGround")
                {
                    interfaceObjects[i].visible = false;
                }
                if(interfaceObjects[i].objectDataType == "ABTypeToggle")
                {
                    interfaceObjects[i].visible = false;
                }
                // Backdrops and bars with these names are forced visible on every draw.
                // "unitsBackground" matches all three backdrops built in Init.
                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription" || interfaceObjects[i].name == "unitDescriptionBackground" || interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel" || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" || interfaceObjects[i].name == "currentEnergyPanel" || interfaceObjects[i].name == "unitsActionScrollPanel")
                {
                    interfaceObjects[i].visible = true;
                }
            }

            // Both highlights are shown only while an ability is being targeted. Their position
            // changes below only when a shown button's name equals targetingAbilityType; otherwise
            // they keep their last position.
            currentTargetableHighlight.visible = controller.controllerGame.inputController.targetingAbilityActive;
            currentTargetableHighlight2.visible = controller.controllerGame.inputController.targetingAbilityActive;

            // For each tallied type in slot order, every child with that exact name is shown and
            // placed. A type that matches no child shows nothing but still uses up its slot index.
            for (int i = 0; i < observations.Count; i++)
            {
                for(int j = 0; j < interfaceObjects.Count; j++)
                {
                    if(observations[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;

                        //line wrapping by default

                        int inRow = (int)Math.Floor((float)i / (float)6);
                        // Six buttons per row: inRow = floor(i / 6), and the column is i minus
                        // inRow × 6, each column 0.1425 wide. For example, i = 7 gives row 1,
                        // column 1, X = 0.1425; six columns span 0.855 of the width.
                        interfaceObjects[j].percentOffset.X = (i - (inRow * 6)) * 0.1425f;

                        //row calculation
                        if (inRow < unitsActionScrollPanel.storagePanel.interfaceObjects.Count)
                        {
                            // The row's Y is the scroll panel's stored row entry at inRow plus the
                            // current scrollPosition. If fewer than inRow + 1 rows are stored, Y
                            // keeps whatever value it held before.
                            interfaceObjects[j].percentOffset.Y = 0.0f + ((unitsActionScrollPanel.storagePanel.interfaceObjects[inRow].percentOffset.Y + unitsActionScrollPanel.scrollPosition) * 1.0f);
                        }

                        // Button and hover are re-enabled first and disabled again below only if
                        // the row is out of view, so a button scrolled back into view becomes
                        // usable again.
                        interfaceObjects[j].buttonDisabled = false;
                        interfaceObjects[j].mouseOverDisabled = false;
                        if (inRow < unitsActionScrollPanel.storagePanel.interfaceObjects.Count)
                        {
                            // A row is out of view when its scrolled offset is 1 or more, or -0.5
                            // or less. For example, a row at offset 0.5 with scrollPosition -1.0
                            // gives -0.5 and is hidden and disabled; with scrollPosition 0 it
                            // gives 0.5 and stays shown.
                            if (unitsActionScrollPanel.storagePanel.interfaceObjects[inRow].percentOffset.Y + unitsActionScrollPanel.scrollPosition >= 1 || unitsActionScrollPanel.storagePanel.interfaceObjects[inRow].percentOffset.Y + unitsActionScrollPanel.scrollPosition <= -0.5f)
                            {
                                interfaceObjects[j].visible = false;
                                interfaceObjects[j].buttonDisabled = true;
                                interfaceObjects[j].mouseOverDisabled = true;
                            }
                        }

                        // Every shown action gets the same cell size, replacing the 0.2 by 1.0 set
                        // at creation. posNeedsUpdate flags the changed geometry.
                        interfaceObjects[j].percentDimensions.X = 0.1425f;
                        interfaceObjects[j].percentDimensions.Y = 0.5f;
                        interfaceObjects[j].posNeedsUpdate = true;

                        // The targeted ability's button offset and size are copied to both
                        // highlights, so the two overlays cover that button exactly.
                        if(interfaceObjects[j].name == controller.controllerGame.inputController.targetingAbilityType)
                        {
                            currentTargetableHighlight.percentOffset.X = interfaceObjects[j].percentOffset.X;
                            currentTargetableHighlight.percentOffset.Y = interfaceObjects[j].percentOffset.Y;
                            currentTargetableHighlight.percentDimensions.X = interfaceObjects[j].percentDimensions.X;
                            currentTargetableHighlight.percentDimensions.Y = interfaceObjects[j].percentDimensions.Y;
                            currentTargetableHighlight.posNeedsUpdate = true;

                            currentTargetableHighlight2.percentOffset.X = interfaceObjects[j].percentOffset.X;
                            currentTargetableHighlight2.percentOffset.Y = interfaceObjects[j].percentOffset.Y;
                            currentTargetableHighlight2.percentDimensions.X = interfaceObjects[j].percentDimensions.X;
                            currentTargetableHighlight2.percentDimensions.Y = interfaceObjects[j].percentDimensions.Y;
                            currentTargetableHighlight2.posNeedsUpdate = true;
                        }

                        // The child named "unitNumber" receives the record's count, for example
                        // "3" when three selected fleets could merge.
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                interfaceObjects[j].interfaceObjects[k].objectText = observations[i].num.ToString();
                            }
                        }
                        
                    }
                }
            }
        }
    }
}
