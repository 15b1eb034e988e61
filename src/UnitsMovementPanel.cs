/*
 * Builds and runs the unit movement bar. Init lays out four order buttons in a loop, then a
 * range-circle button, each with its own hover panel, and finally a full-size cover object. The
 * hover panels are not children of this panel: each is parented to and stored in
 * menuBottomBackground, so that field must hold the intended object when Init runs. Update hides
 * or shows the whole bar on every call, depending on whether any selected object is movable, and
 * then hands off to the base update. DrawUnitsPanel sets the visibility and column layout of
 * children by name, and fills the text of their unitNumber children.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A panel holding the movement order buttons, each placed by the percent offset and size
    /// values passed to its Init with this panel as parent.
    /// </summary>
    public class UnitsMovementPanel : InterfaceObject
    {
        /// <summary>
        /// The children are built in a fixed order: stop, attack move, queue move, formation move,
        /// range circles, then the cover. That order is the order of interfaceObjects, which
        /// DrawUnitsPanel later scans by name.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base Init runs first so that everything it sets on this panel is in place before
            // any child is created with this panel as its parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // The loop index chooses which of the four buttons to build and is also its slot
            // number in the offset formula. The branches differ only in button type, name,
            // texture, tooltip text and hotkey label.
            for (int i = 0; i < 4; i++)
            {
                // Index 0 is the only button built as an InterfaceUnitButton; indices 1 to 3 are
                // built as InterfaceToggleButton.
                if (i == 0)
                {
                    //stop button
                    InterfaceUnitButton newButton = new InterfaceUnitButton();
                    // The slot offset is 0.1666 * i + 0.04165 with width 0.1666. For i = 0 the
                    // button spans about 0.0417 to 0.2083; every button has vertical offset 0.1
                    // and height 0.8.
                    newButton.Init
                    (
                        "Game",
                        "stopButton",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.1666 * i + 0.04165, 0.1, 0.1666, 0.8,
                        "MM\\MStopButton",
                        this,
                        currentController
                    );
                    // InitButton loads a second asset path through the same ContentManager and is
                    // called on a button that Init has already set up, so it has to come after
                    // Init.
                    newButton.InitButton("MM\\BlankButtonDown", content);
                    newButton.hasText = true;
                    // Scaling by a factor rather than assigning keeps the size relative to
                    // whatever value is present after Init.
                    newButton.fontSize *= 0.9f;
                    newButton.fontType = 2;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    // The button has hasText set, but its text is a single space, so its text area
                    // holds no visible characters.
                    newButton.objectText = " ";
                    // The tooltip panel is parented to menuBottomBackground rather than to this
                    // panel, and is placed at offset (0.0, -0.25) with size 0.5 by 0.25 against
                    // that parent.
                    newButton.mouseOverInfo = new InterfacePanel();
                    newButton.mouseOverInfo.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.0, -0.25,
                        0.5, 0.25,
                        "MM\\MenuMouseOverPanelLeft",
                        this.menuBottomBackground,
                        currentController
                    );
                    // Tooltips start hidden; nothing in this class sets them visible.
                    newButton.mouseOverInfo.visible = false;
                    // The title line sits at offset (0.125, 0.0) and is scaled to 0.975 of the
                    // font size left by Init.
                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.125, 0.0,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.975f;
                    newPanel.objectText = "Stop";
                    newPanel.textCentered = false;
                    // The title is opaque gold, the hotkey label opaque grey and the key name
                    // opaque yellow, so the three top lines differ by color as well as by size.
                    newPanel.textColor = new Color(237, 217, 127, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    // The same variable is reused for each following line; the earlier panel is
                    // already in the tooltip's list, so reassigning the variable does not lose it.
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.325, 0.05,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.9f;
                    // The leading spaces are part of the text and push the visible word to the
                    // right within its panel. Shortening them moves the word left without moving
                    // the key-name panel placed at 0.675.
                    newPanel.objectText = "              hotkey:";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(175, 175, 175, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    // The key-name panel is narrow (width 0.05) and sits slightly lower, at 0.085
                    // against the label's 0.05, so the key text lines up after the label.
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.675, 0.085,
                        0.05, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.875f;
                    newPanel.fontType = 2;
                    // This is display text for the tooltip only; this class binds no key itself.
                    newPanel.objectText = "S";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(220, 180, 0, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    // The description line sits at (0.05, 0.5) and spans 0.9 by 0.7. It uses font
                    // type 2 at 0.75 scale and is the only one of the four tooltip lines with no
                    // color assigned.
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.05, 0.5,
                        0.9, 0.7,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.75f;
                    newPanel.objectText = "-Cancel current move orders";
                    newPanel.textCentered = false;
                    newPanel.fontType = 2;
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    // Passing menuBottomBackground as parent to Init and adding the tooltip to
                    // that object's list are separate steps, and both are done. The tooltip is
                    // never added to this panel's own list.
                    this.menuBottomBackground.interfaceObjects.Add(newButton.mouseOverInfo);
                    // The button is visible and fully opaque from creation. Update sets only this
                    // panel's own visible flag.
                    newButton.visible = true;
                    newButton.alpha = 1f;
                    // Each button is added only after its tooltip and settings are complete, so
                    // list order matches slot order.
                    this.interfaceObjects.Add(newButton);
                }
                else if (i == 1)
                {
                    //attack move button
                    InterfaceToggleButton newButton = new InterfaceToggleButton();
                    // From here on the order buttons are InterfaceToggleButton. Otherwise their
                    // setup repeats the stop button step for step, with a different name, texture,
                    // title, hotkey and description.
                    newButton.Init
                    (
                        "Game",
                        "attackMoveButton",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.1666 * i + 0.04165, 0.1, 0.1666, 0.8,
                        "MM\\MAttackButton",
                        this,
                        currentController
                    );
                    newButton.InitButton("MM\\BlankButtonDown", content);
                    newButton.hasText = true;
                    newButton.fontSize *= 0.9f;
                    newButton.fontType = 2;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    newButton.objectText = " ";
                    newButton.mouseOverInfo = new InterfacePanel();
                    newButton.mouseOverInfo.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.0, -0.25,
                        0.5, 0.25,
                        "MM\\MenuMouseOverPanelLeft",
                        this.menuBottomBackground,
                        currentController
                    );
                    newButton.mouseOverInfo.visible = false;
                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.125, 0.0,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.975f;
                    newPanel.objectText = "Attack Move";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(237, 217, 127, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.325, 0.05,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.9f;
                    newPanel.objectText = "              hotkey:";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(175, 175, 175, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.675, 0.085,
                        0.05, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.875f;
                    newPanel.fontType = 2;
                    newPanel.objectText = "A";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(220, 180, 0, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.05, 0.5,
                        0.9, 0.7,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.75f;
                    newPanel.objectText = "-Attack enemies on the way to target location";
                    newPanel.textCentered = false;
                    newPanel.fontType = 2;
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    this.menuBottomBackground.interfaceObjects.Add(newButton.mouseOverInfo);
                    newButton.visible = true;
                    newButton.alpha = 1f;
                    this.interfaceObjects.Add(newButton);
                }
                else if (i == 2)
                {
                    //queue move button
                    InterfaceToggleButton newButton = new InterfaceToggleButton();
                    // For slot i = 2 the offset is 0.1666 * 2 + 0.04165 = 0.37485.
                    newButton.Init
                    (
                        "Game",
                        "queueMoveButton",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.1666 * i + 0.04165, 0.1, 0.1666, 0.8,
                        "MM\\MQueueButton",
                        this,
                        currentController
                    );
                    newButton.InitButton("MM\\BlankButtonDown", content);
                    newButton.hasText = true;
                    newButton.fontSize *= 0.9f;
                    newButton.fontType = 2;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    newButton.objectText = " ";
                    newButton.mouseOverInfo = new InterfacePanel();
                    newButton.mouseOverInfo.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.0, -0.25,
                        0.5, 0.25,
                        "MM\\MenuMouseOverPanelLeft",
                        this.menuBottomBackground,
                        currentController
                    );
                    newButton.mouseOverInfo.visible = false;
                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.125, 0.0,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.975f;
                    newPanel.objectText = "Queue Move";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(237, 217, 127, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.325, 0.05,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.9f;
                    newPanel.objectText = "              hotkey:";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(175, 175, 175, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.675, 0.085,
                        0.05, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.875f;
                    newPanel.fontType = 2;
                    // This uses the same narrow key-name layout as the other buttons, even though
                    // the text here is a whole word rather than a letter.
                    newPanel.objectText = "Shift";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(220, 180, 0, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.05, 0.5,
                        0.9, 0.7,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.75f;
                    newPanel.objectText = "-Issue a series of move orders";
                    newPanel.textCentered = false;
                    newPanel.fontType = 2;
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    this.menuBottomBackground.interfaceObjects.Add(newButton.mouseOverInfo);
                    newButton.visible = true;
                    newButton.alpha = 1f;
                    this.interfaceObjects.Add(newButton);
                }
                else
                {
                    //formation move button
                    InterfaceToggleButton newButton = new InterfaceToggleButton();
                    // Slot i = 3 starts at 0.54145 and ends at 0.54145 + 0.1666 = 0.70805, the
                    // right edge of the looped buttons.
                    newButton.Init
                    (
                        "Game",
                        "formationMoveButton",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.1666 * i + 0.04165, 0.1, 0.1666, 0.8,
                        "MM\\MFormationButton",
                        this,
                        currentController
                    );
                    newButton.InitButton("MM\\BlankButtonDown", content);
                    newButton.hasText = true;
                    newButton.fontSize *= 0.9f;
                    newButton.fontType = 2;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    newButton.objectText = " ";
                    newButton.mouseOverInfo = new InterfacePanel();
                    newButton.mouseOverInfo.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.0, -0.25,
                        0.5, 0.25,
                        "MM\\MenuMouseOverPanelLeft",
                        this.menuBottomBackground,
                        currentController
                    );
                    newButton.mouseOverInfo.visible = false;
                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.125, 0.0,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.975f;
                    newPanel.objectText = "Formation Move";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(237, 217, 127, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.325, 0.05,
                        0.75, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.9f;
                    newPanel.objectText = "              hotkey:";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(175, 175, 175, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.675, 0.085,
                        0.05, 1.1,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.875f;
                    newPanel.fontType = 2;
                    newPanel.objectText = "Alt";
                    newPanel.textCentered = false;
                    newPanel.textColor = new Color(220, 180, 0, 255);
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    newPanel = new InterfacePanel();
                    newPanel.Init
                    (
                        "Game",
                        "UpgradeButtonMouseOver",
                        content, GraphicsDevice,
                        Sw, Sh,
                        0.05, 0.5,
                        0.9, 0.7,
                        "MM\\BlankPanel",
                        newButton.mouseOverInfo,
                        currentController
                    );
                    newPanel.visible = true;
                    newPanel.hasText = true;
                    newPanel.fontSize *= 0.75f;
                    newPanel.objectText = "-Draw formation move order";
                    newPanel.textCentered = false;
                    newPanel.fontType = 2;
                    newButton.mouseOverInfo.interfaceObjects.Add(newPanel);
                    this.menuBottomBackground.interfaceObjects.Add(newButton.mouseOverInfo);
                    newButton.visible = true;
                    newButton.alpha = 1f;
                    this.interfaceObjects.Add(newButton);
                }
            }
            //range circles button
            float numButton = 4.4f;
            // This button is built outside the loop with a fractional slot of 4.4. Its offset is
            // 0.1666 * 4.4 + 0.04165 ≈ 0.7747 and its width 0.15, so it spans about 0.7747 to
            // 0.9247, leaving a gap of about 0.0666 after the formation button.
            InterfaceToggleButton newButton2 = new InterfaceToggleButton();
            newButton2.Init
            (
                "Game",
                "rangeCircleButton",
                content, GraphicsDevice,
                Sw, Sh,
                0.1666 * numButton + 0.04165, 0.1, 0.15, 0.8,
                "MM\\MRangeCircleButton",
                this,
                currentController
            );
            newButton2.InitButton("MM\\BlankButtonDown", content);
            newButton2.hasText = true;
            newButton2.fontSize *= 0.9f;
            newButton2.fontType = 2;
            newButton2.textCentered = true;
            newButton2.textCenteredVert = true;
            newButton2.objectText = " ";
            newButton2.mouseOverInfo = new InterfacePanel();
            newButton2.mouseOverInfo.Init
            (
                "Game",
                "UpgradeButtonMouseOver",
                content, GraphicsDevice,
                Sw, Sh,
                0.0, -0.25,
                0.5, 0.25,
                "MM\\MenuMouseOverPanelLeft",
                this.menuBottomBackground,
                currentController
            );
            newButton2.mouseOverInfo.visible = false;
            // This tooltip has only a title and a description; no hotkey label or key-name panel
            // is added.
            InterfacePanel newPanel5 = new InterfacePanel();
            newPanel5.Init
            (
                "Game",
                "UpgradeButtonMouseOver",
                content, GraphicsDevice,
                Sw, Sh,
                0.125, 0.0,
                0.75, 1.1,
                "MM\\BlankPanel",
                newButton2.mouseOverInfo,
                currentController
            );
            newPanel5.visible = true;
            newPanel5.hasText = true;
            newPanel5.fontSize *= 0.975f;
            newPanel5.objectText = "Range Circles";
            newPanel5.textCentered = false;
            newPanel5.textColor = new Color(237, 217, 127, 255);
            newButton2.mouseOverInfo.interfaceObjects.Add(newPanel5);
            newPanel5 = new InterfacePanel();
            newPanel5.Init
            (
                "Game",
                "UpgradeButtonMouseOver",
                content, GraphicsDevice,
                Sw, Sh,
                0.05, 0.5,
                0.9, 0.7,
                "MM\\BlankPanel",
                newButton2.mouseOverInfo,
                currentController
            );
            newPanel5.visible = true;
            newPanel5.hasText = true;
            newPanel5.fontSize *= 0.75f;
            newPanel5.objectText = "-Show maximum weapon range circles";
            newPanel5.textCentered = false;
            newPanel5.fontType = 2;
            newButton2.mouseOverInfo.interfaceObjects.Add(newPanel5);
            // As with the loop buttons, the tooltip goes into menuBottomBackground's list, not
            // this panel's.
            this.menuBottomBackground.interfaceObjects.Add(newButton2.mouseOverInfo);
            newButton2.visible = true;
            newButton2.alpha = 1f;
            this.interfaceObjects.Add(newButton2);
            // The cover object spans the whole panel, with offset 0,0 and size 1,1. It is added
            // after all five buttons, so it is last in interfaceObjects.
            InterfaceObject button = new InterfaceObject();
            button.Init
            (
                "Game",
                "CGCover",
                content, GraphicsDevice,
                Sw, Sh,
                0.0, 0.0,
                1.0, 1.0,
                "MM\\MenuPanel3",
                this,
                currentController
            );
            button.visible = true;
            this.interfaceObjects.Add(button);
        }
        /// <summary>
        /// The field initializer runs before Init, so Init can parent and add tooltips to this
        /// object without a null check. If the field is replaced after Init, the tooltips stay with
        /// the earlier object.
        /// </summary>
        public InterfaceObject menuBottomBackground = new InterfaceObject();

        /// <summary>
        /// Adds no handling of its own; mX, mY, mL and mR are passed unchanged to the base.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }
        /// <summary>
        /// Visibility is recomputed from the current selection on every call rather than stored, so
        /// the bar follows selection changes at the next update.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // UNIT MOVEMENT BAR ONLY SHOWS IF A MOVABLE UNIT IS SELECTED
            bool movableSelected = false;
            // An empty selection skips the loop and leaves movableSelected false, which hides the
            // bar. The loop does not stop at the first movable object, so it always walks the
            // whole selection.
            for ( int i = 0; i < controller.controllerGame.selectedObjects.Count; i++ )
            {
                // The result of FindObjectWithIndex is used as a position in ActiveObjects, and -1
                // is treated as no match. Such entries are skipped, so ActiveObjects is never
                // indexed with -1.
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    // The lookup is repeated here with the same argument to get the position to
                    // index with.
                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].movable)
                    {
                        movableSelected = true;
                    }
                }
            }
            // Setting the flag false first means that, with no movable object, the bar is hidden
            // even if it was visible on the previous call.
            this.visible = false;
            if (movableSelected)
            {
                this.visible = true;
            }
            // base.Update runs after visibility is decided, so it sees this call's value.
            base.Update(mX, mY, mL, mR);
        }
        /// <summary>
        /// Adjusts visibility and layout of children by name and sets unitNumber texts. The method
        /// makes no draw calls itself and does not call the base version.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // A local list that starts empty on every call. The layout loop below runs once per
            // entry it holds, so its contents alone decide which children get a column.
            List<UnitsPanelTypeData> unitsPanelTypeData = new List<UnitsPanelTypeData>();
            for (int j = 0; j < this.interfaceObjects.Count; j++)
            {
                // Any child with one of these four names is hidden on every call, whatever its
                // earlier state.
                if (this.interfaceObjects[j].name == "Charge" ||
                    this.interfaceObjects[j].name == "deploy" ||
                    this.interfaceObjects[j].name == "ReversePolarityNeg" ||
                    this.interfaceObjects[j].name == "ReversePolarityPos")
                {
                    this.interfaceObjects[j].visible = false;
                }
                // Children with these nine names are forced visible on every call. None of the
                // names Init gives its children (the five buttons and the cover) appear in either
                // list, so this loop leaves those children unchanged.
                if (this.interfaceObjects[j].name == "unitsBackground" ||
                    this.interfaceObjects[j].name == "healthBarPanelBackground" ||
                    this.interfaceObjects[j].name == "unitDescription" ||
                    this.interfaceObjects[j].name == "unitDescriptionBackground" ||
                    this.interfaceObjects[j].name == "healthBarPanel" ||
                    this.interfaceObjects[j].name == "currentHealthPanel" ||
                    this.interfaceObjects[j].name == "energyBarPanelBackground" ||
                    this.interfaceObjects[j].name == "energyBarPanel" ||
                    this.interfaceObjects[j].name == "currentEnergyPanel")
                {
                    this.interfaceObjects[j].visible = true;
                }
            }
            // For each type entry, every child whose name equals the entry's type is shown and
            // given column i of five equal columns.
            for (int i = 0; i < unitsPanelTypeData.Count; i++)
            {
                for (int j = 0; j < this.interfaceObjects.Count; j++)
                {
                    if (unitsPanelTypeData[i].type == this.interfaceObjects[j].name)
                    {
                        this.interfaceObjects[j].visible = true;
                        // Both branches write the same layout, so the entry count does not change
                        // placement. Entry i gets offset i * 0.2 and width 0.2: entry 2 spans 0.4
                        // to 0.6, and a sixth entry would start at 1.0.
                        if (unitsPanelTypeData.Count == 1)
                        {
                            this.interfaceObjects[j].percentOffset.X = i * (1f / 5f);
                            this.interfaceObjects[j].percentOffset.Y = 0;
                            this.interfaceObjects[j].percentDimensions.X = 1f / 5f;
                            this.interfaceObjects[j].percentDimensions.Y = 1.0f;
                            this.interfaceObjects[j].posNeedsUpdate = true;
                        }
                        else
                        {
                            this.interfaceObjects[j].percentOffset.X = i * (1f / 5f);
                            this.interfaceObjects[j].percentOffset.Y = 0;
                            this.interfaceObjects[j].percentDimensions.X = 1f / 5f;
                            this.interfaceObjects[j].percentDimensions.Y = 1.0f;
                            this.interfaceObjects[j].posNeedsUpdate = true;
                        }
                        // Only direct children named unitNumber receive the count; deeper
                        // descendants are not searched.
                        for (int m = 0; m < this.interfaceObjects[j].interfaceObjects.Count; m++)
                        {
                            if (this.interfaceObjects[j].interfaceObjects[m].name == "unitNumber")
                            {
                                // The count is written as plain decimal text, so a num of 12
                                // becomes "12".
                                this.interfaceObjects[j].interfaceObjects[m].objectText = unitsPanelTypeData[i].num.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
