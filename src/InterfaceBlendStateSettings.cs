/*
 * Builds a screen of two side-by-side panels of drop-down lists and, on each Update, turns their
 * shown text into the game's test blend and depth-stencil states. Init creates the left panel with
 * six labelled drop-downs, one per BlendState field, and the right panel with one drop-down for
 * the depth-stencil choice, keeping each drop-down in a public field. Update reads those fields'
 * objectText strings, builds a BlendState from them and stores it, with a chosen
 * DepthStencilState, on controller.controllerGame. Init must therefore run before the first
 * Update, and each option label has to equal a string Update tests.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds the seven drop-downs as public fields. Each field is assigned once near the end of its
    /// row in Init and read on every Update. Until Init has finished they are null, and Update's
    /// first read of AlphaBlendFunctionB.objectText would throw a NullReferenceException.
    /// </summary>
    public class InterfaceBlendStateSettings : InterfaceObject
    {
        /// <summary>
        /// Drop-down for BlendState.AlphaBlendFunction, in the lowest row of the left panel. It
        /// offers Add, Max, Min, ReverseSubtract and Subtract, and Init leaves it showing Add,
        /// which Update maps to BlendFunction.Add.
        /// </summary>
        public InterfaceDropDown AlphaBlendFunctionB;
        /// <summary>
        /// Drop-down for BlendState.AlphaDestinationBlend with the thirteen Blend options. Init
        /// first gives it the text One, then replaces that with DestinationAlpha after all rows are
        /// built, so DestinationAlpha is what the first Update reads.
        /// </summary>
        public InterfaceDropDown AlphaDestinationBlendB;
        /// <summary>
        /// Drop-down for BlendState.AlphaSourceBlend. Its row starts with the text SourceAlpha, but
        /// the block after all six rows overwrites it with InverseDestinationAlpha, which becomes
        /// Blend.InverseDestinationAlpha in Update.
        /// </summary>
        public InterfaceDropDown AlphaSourceBlendB;
        /// <summary>
        /// Drop-down for BlendState.ColorBlendFunction, offering the same five function names as
        /// the alpha one. Init leaves it on Add, and Update treats it on its own, so colour and
        /// alpha functions can differ.
        /// </summary>
        public InterfaceDropDown ColorBlendFunctionB;
        /// <summary>
        /// Drop-down for BlendState.ColorDestinationBlend. It is built with the text One, which is
        /// then replaced with InverseSourceAlpha, so the first Update sets ColorDestinationBlend to
        /// Blend.InverseSourceAlpha.
        /// </summary>
        public InterfaceDropDown ColorDestinationBlendB;
        /// <summary>
        /// Drop-down for BlendState.ColorSourceBlend, the top row of the left panel. It is built
        /// showing SourceAlpha, and the later overwrite changes that to One, which Update maps to
        /// Blend.One.
        /// </summary>
        public InterfaceDropDown ColorSourceBlendB;
        /// <summary>
        /// The only drop-down on the right panel, offering Default, DepthRead and None. Update maps
        /// its text to the matching static DepthStencilState instance instead of building a new
        /// state object.
        /// </summary>
        public InterfaceDropDown DepthStateD;
        /// <summary>
        /// Lays out the whole screen in one pass. Each row uses the same recipe: a text-only label
        /// panel, the drop-down itself, a hidden black background button, then one hidden button
        /// per option stacked 0.05 apart. Each button is linked back to its drop-down and
        /// registered in the drop-down's two lists. The drop-down is then added to its panel's two
        /// lists and stored in a field. Offsets and sizes are given in the same fractional form as
        /// Init's own percentOffset and percentSize arguments, with the owning panel passed as the
        /// parent argument.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base setup runs first so that this object is initialised before it is passed as
            // the parent argument to both panels below.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfaceDropDownPanel leftPanel = new InterfaceDropDownPanel();
            // The left panel starts at 0.025 across and 0.05 down and is 0.45 by 0.9. The right
            // panel is built with the same size at 0.525 across, so the two columns span 0.025 to
            // 0.475 and 0.525 to 0.975. That leaves a 0.05 gap between them and a 0.025 margin on
            // each outer side.
            leftPanel.Init(currentInterfaceName, "leftPanel", content, GraphicsDevice, Sw, Sh, 0.025, 0.05, 0.45, 0.9, "MM\\MenuPanel3", this, currentController);

            InterfaceDropDownButton tempB = new InterfaceDropDownButton();

            float pos = 1.0f;

            // Rows are placed at pos values stepping down by about 0.15: 0.85, 0.7, 0.55, 0.4,
            // 0.25 and 0.1. They hold ColorSourceBlend, ColorDestinationBlend, ColorBlendFunction,
            // AlphaSourceBlend, AlphaDestinationBlend and AlphaBlendFunction in that order. Each
            // row's label, drop-down and list offsets are all derived from its pos value.
            pos = 0.85f;
            InterfacePanel colorSourceBlendName = new InterfacePanel();
            // The label sits 0.075 before pos and is 0.1 high. For pos 0.85 it spans 0.775 to
            // 0.875, overlapping the drop-down's 0.85 to 0.95 by 0.025. pos is a float, but the
            // literals added to it are doubles, so the sum is computed and passed as a double.
            colorSourceBlendName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            colorSourceBlendName.objectText = "ColorSourceBlend";
            colorSourceBlendName.hasText = true;
            colorSourceBlendName.fullscreen = false;
            colorSourceBlendName.textCentered = true;
            colorSourceBlendName.textCenteredVert = true;
            // The label's size is scaled from whatever fontSize the panel's Init gave it.
            // Drop-downs and option buttons instead set 0.8f outright, so a change to
            // InterfacePanel's default size affects the labels only.
            colorSourceBlendName.fontSize *= 0.75f;
            colorSourceBlendName.fontType = 2;
            colorSourceBlendName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            // The label goes only into leftPanel.interfaceObjects and never into dropDownList, so
            // the panel keeps it as a plain child rather than as one of its drop-downs.
            leftPanel.interfaceObjects.Add(colorSourceBlendName);

            InterfaceDropDown overallDropDown6 = new InterfaceDropDown();
            // The drop-down is 0.9 wide from 0.05, so it shares the label's horizontal span. It is
            // 0.1 high at pos, which for this row gives 0.85 to 0.95. InitDropDown runs after Init
            // and supplies the second texture used alongside the one passed to Init.
            overallDropDown6.Init(currentInterfaceName, "overallDropDown6", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown6.InitDropDown("MM\\BlankWideButtonDown", content);
            // This is only the starting text; after all six rows exist it is overwritten with One.
            // Whatever objectText the drop-down holds is the value Update compares against its
            // option strings.
            overallDropDown6.objectText = "SourceAlpha";
            overallDropDown6.hasText = true;
            overallDropDown6.fontType = 2;
            overallDropDown6.fontSize = 0.8f;
            overallDropDown6.fullscreen = false;
            overallDropDown6.textCentered = true;
            overallDropDown6.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background button is passed the same parent argument as the drop-down. It is 0.7
            // wide from 0.15, and its top at pos+0.1 equals the first option's offset. Its height
            // of 0.65 covers thirteen options of 0.05 each, so for pos 0.85 it runs from 0.95 to
            // 1.6. It is the first entry added to dropDownButtons, ahead of every option.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.65, "MM\\blackScreen", leftPanel, currentController);
            // Both textures given to the background button are blackScreen, so its look does not
            // change between its two textures. It carries no objectText, so it never produces a
            // value Update would recognise.
            tempB.InitButton("MM\\blackScreen", content);
            // The background and every option button start with visible set to false, so none of
            // this row's list is shown when the screen is first built.
            tempB.visible = false;
            // Each button stores a reference to the drop-down it belongs to. This back-link is set
            // before the button is added to that drop-down's lists, and every button in the row
            // gets the same target.
            tempB.parentDropDown = overallDropDown6;
            // Each button is added both to dropDownButtons and to the drop-down's
            // interfaceObjects. Leaving out either Add would drop the button from whichever code
            // walks that collection.
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // The first option shares the background's offset, pos+0.1. Options then step by 0.05,
            // which equals their height, so they stack without gaps: Zero 0.95 to 1.0, One 1.0 to
            // 1.05, SourceColor 1.05 to 1.1, and so on. An option's list position comes only from
            // its offset, and Update never depends on it.
            tempB.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            // Update compares against this label with C# string equality, which is ordinal and
            // case-sensitive. The label must stay exactly Zero, or choosing it would leave the
            // blend field at the BlendState constructor's value.
            tempB.objectText = "Zero";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // One is the second option at pos+0.15, which is 1.0 for this row. The
            // ColorSourceBlend start value set after all rows equals this label.
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "One";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // SourceColor is the third option at pos+0.2, so it spans 1.05 to 1.1 for this row.
            tempB.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // From this option on, every remaining entry in the list is named dropButtonExtreme.
            // Only their objectText and offset tell them apart.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // SourceAlpha at pos+0.3 is the label this drop-down starts with before the overwrite,
            // and it maps to Blend.SourceAlpha in Update.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.35, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // DestinationAlpha is the seventh option at pos+0.4, spanning 1.25 to 1.3 here. It is
            // also the start value later given to the AlphaDestinationBlend drop-down.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.4, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.45, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.5, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.55, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // SourceAlphaSaturation sits at pos+0.6, which is 1.45 for this row. Like every label
            // in this list, it has a matching branch in each of Update's four Blend chains.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.6, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlphaSaturation";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.65, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "BlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // InverseBlendFactor is the thirteenth and last option, at pos+0.7, ending at 1.6
            // where the background ends. A fourteenth option placed at pos+0.75 would need the
            // background height raised from 0.65 to 0.7 to stay covered.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.7, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseBlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown6;
            overallDropDown6.dropDownButtons.Add(tempB);
            overallDropDown6.interfaceObjects.Add(tempB);

            // The drop-down is added to the panel only after all its buttons are attached. It goes
            // into both dropDownList and interfaceObjects, unlike the label, which goes into
            // interfaceObjects only.
            leftPanel.dropDownList.Add(overallDropDown6);
            leftPanel.interfaceObjects.Add(overallDropDown6);
            // The field is what Update reads, so this assignment is what links the
            // ColorSourceBlend row to BlendState.ColorSourceBlend.
            ColorSourceBlendB = overallDropDown6;
            // Second row, at about 0.7, 0.15 below the first.
            pos = (float)(0.70000005f);
            InterfacePanel ColorDestinationBlendName = new InterfacePanel();
            // The label runs from about 0.625 to 0.725 and overlaps this row's drop-down, which
            // starts at about 0.7.
            ColorDestinationBlendName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            ColorDestinationBlendName.objectText = "ColorDestinationBlend";
            ColorDestinationBlendName.hasText = true;
            ColorDestinationBlendName.fullscreen = false;
            ColorDestinationBlendName.textCentered = true;
            ColorDestinationBlendName.textCenteredVert = true;
            ColorDestinationBlendName.fontSize *= 0.75f;
            ColorDestinationBlendName.fontType = 2;
            ColorDestinationBlendName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            leftPanel.interfaceObjects.Add(ColorDestinationBlendName);

            InterfaceDropDown overallDropDown5 = new InterfaceDropDown();
            overallDropDown5.Init(currentInterfaceName, "overallDropDown5", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown5.InitDropDown("MM\\BlankWideButtonDown", content);
            // This drop-down starts on One, but the overwrite after all rows switches it to
            // InverseSourceAlpha before Update ever reads it.
            overallDropDown5.objectText = "One";
            overallDropDown5.hasText = true;
            overallDropDown5.fontType = 2;
            overallDropDown5.fontSize = 0.8f;
            overallDropDown5.fullscreen = false;
            overallDropDown5.textCentered = true;
            overallDropDown5.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background for this row runs from about 0.8 to 1.45 and covers the same
            // thirteen-option span as the first row.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.65, "MM\\blackScreen", leftPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // The thirteen options repeat the first row's order and offsets relative to pos.
            // Update matches by text alone, so reordering them would change only their layout.
            tempB.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Zero";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "One";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // InverseSourceAlpha at pos+0.35, about 1.05 to 1.1 here, is the label that becomes
            // this drop-down's starting text.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.35, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.4, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.45, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.5, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.55, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // SourceAlphaSaturation lands at about 1.3 in this row, 0.15 before where the same
            // option sits in the first row.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.6, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlphaSaturation";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.65, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "BlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.7, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseBlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown5;
            overallDropDown5.dropDownButtons.Add(tempB);
            overallDropDown5.interfaceObjects.Add(tempB);

            // The drop-down is registered with the left panel the same way as the previous row's.
            leftPanel.dropDownList.Add(overallDropDown5);
            leftPanel.interfaceObjects.Add(overallDropDown5);
            // Stored as the field Update reads for BlendState.ColorDestinationBlend.
            ColorDestinationBlendB = overallDropDown5;
            // Third row, at 0.55, for the colour blend function.
            pos = (float)(0.55f);
            InterfacePanel ColorBlendFunctionName = new InterfacePanel();
            // The label spans 0.475 to 0.575.
            ColorBlendFunctionName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            ColorBlendFunctionName.objectText = "ColorBlendFunction";
            ColorBlendFunctionName.hasText = true;
            ColorBlendFunctionName.fullscreen = false;
            ColorBlendFunctionName.textCentered = true;
            ColorBlendFunctionName.textCenteredVert = true;
            ColorBlendFunctionName.fontSize *= 0.75f;
            ColorBlendFunctionName.fontType = 2;
            ColorBlendFunctionName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            leftPanel.interfaceObjects.Add(ColorBlendFunctionName);

            InterfaceDropDown overallDropDown4 = new InterfaceDropDown();
            overallDropDown4.Init(currentInterfaceName, "overallDropDown4", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown4.InitDropDown("MM\\BlankWideButtonDown", content);
            // Add is kept as this drop-down's text, since the later overwrite sets the same value
            // again.
            overallDropDown4.objectText = "Add";
            overallDropDown4.hasText = true;
            overallDropDown4.fontType = 2;
            overallDropDown4.fontSize = 0.8f;
            overallDropDown4.fullscreen = false;
            overallDropDown4.textCentered = true;
            overallDropDown4.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background here is 0.25 high because this list has five options of 0.05 each. It
            // spans 0.65 to 0.9 for this row.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.25, "MM\\blackScreen", leftPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // The function options are named after their text (dAdd, dMin and so on), except Max,
            // which is named dropButtonMedium.
            tempB.Init(currentInterfaceName, "dAdd", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Add";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // Max sits at pos+0.15, spanning 0.7 to 0.75, and maps to BlendFunction.Max.
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Max";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dMin", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Min";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // ReverseSubtract starts at pos+0.25, which is 0.8 here.
            tempB.Init(currentInterfaceName, "dReverseSubtract", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "ReverseSubtract";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // Subtract is the last of the five, at pos+0.3, spanning 0.85 to 0.9, where the
            // 0.25-high background ends.
            tempB.Init(currentInterfaceName, "dSubtract", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Subtract";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown4;
            overallDropDown4.dropDownButtons.Add(tempB);
            overallDropDown4.interfaceObjects.Add(tempB);

            // Registered in the same two panel lists as the drop-downs above it.
            leftPanel.dropDownList.Add(overallDropDown4);
            leftPanel.interfaceObjects.Add(overallDropDown4);
            // This field feeds BlendState.ColorBlendFunction in Update.
            ColorBlendFunctionB = overallDropDown4;
            // Fourth row, at 0.4, the first of the three alpha rows.
            pos = (float)(0.4f);
            InterfacePanel AlphaSourceBlendName = new InterfacePanel();
            // The AlphaSourceBlend label spans 0.325 to 0.425.
            AlphaSourceBlendName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            AlphaSourceBlendName.objectText = "AlphaSourceBlend";
            AlphaSourceBlendName.hasText = true;
            AlphaSourceBlendName.fullscreen = false;
            AlphaSourceBlendName.textCentered = true;
            AlphaSourceBlendName.textCenteredVert = true;
            AlphaSourceBlendName.fontSize *= 0.75f;
            AlphaSourceBlendName.fontType = 2;
            AlphaSourceBlendName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            leftPanel.interfaceObjects.Add(AlphaSourceBlendName);

            InterfaceDropDown overallDropDown3 = new InterfaceDropDown();
            overallDropDown3.Init(currentInterfaceName, "overallDropDown3", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown3.InitDropDown("MM\\BlankWideButtonDown", content);
            // The SourceAlpha set here is replaced by InverseDestinationAlpha after all rows are
            // built.
            overallDropDown3.objectText = "SourceAlpha";
            overallDropDown3.hasText = true;
            overallDropDown3.fontType = 2;
            overallDropDown3.fontSize = 0.8f;
            overallDropDown3.fullscreen = false;
            overallDropDown3.textCentered = true;
            overallDropDown3.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background runs from 0.5 to 1.15, again sized for thirteen options.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.65, "MM\\blackScreen", leftPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // The option list is the same thirteen Blend names as the colour source and
            // destination rows.
            tempB.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Zero";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "One";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.35, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // DestinationAlpha at pos+0.4 spans 0.8 to 0.85 in this row.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.4, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.45, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.5, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.55, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.6, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlphaSaturation";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // BlendFactor here is 1.05 from the panel's start; choosing it makes Update weight by
            // the state's BlendFactor colour, which Update itself never sets.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.65, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "BlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.7, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseBlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown3;
            overallDropDown3.dropDownButtons.Add(tempB);
            overallDropDown3.interfaceObjects.Add(tempB);

            // Registered with the left panel like the rows before it.
            leftPanel.dropDownList.Add(overallDropDown3);
            leftPanel.interfaceObjects.Add(overallDropDown3);
            // Feeds BlendState.AlphaSourceBlend in Update.
            AlphaSourceBlendB = overallDropDown3;
            // Fifth row, at 0.25.
            pos = (float)(0.25f);
            InterfacePanel AlphaDestinationBlendName = new InterfacePanel();
            // The AlphaDestinationBlend label spans 0.175 to 0.275.
            AlphaDestinationBlendName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            AlphaDestinationBlendName.objectText = "AlphaDestinationBlend";
            AlphaDestinationBlendName.hasText = true;
            AlphaDestinationBlendName.fullscreen = false;
            AlphaDestinationBlendName.textCentered = true;
            AlphaDestinationBlendName.textCenteredVert = true;
            AlphaDestinationBlendName.fontSize *= 0.75f;
            AlphaDestinationBlendName.fontType = 2;
            AlphaDestinationBlendName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            leftPanel.interfaceObjects.Add(AlphaDestinationBlendName);

            InterfaceDropDown overallDropDown2 = new InterfaceDropDown();
            overallDropDown2.Init(currentInterfaceName, "overallDropDown2", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown2.InitDropDown("MM\\BlankWideButtonDown", content);
            // One is replaced with DestinationAlpha before the first Update.
            overallDropDown2.objectText = "One";
            overallDropDown2.hasText = true;
            overallDropDown2.fontType = 2;
            overallDropDown2.fontSize = 0.8f;
            overallDropDown2.fullscreen = false;
            overallDropDown2.textCentered = true;
            overallDropDown2.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background runs from 0.35 to 1.0 for this row.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.65, "MM\\blackScreen", leftPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // Same thirteen-option list, starting with Zero at pos+0.1, which is 0.35.
            tempB.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Zero";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "One";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.35, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseSourceAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // DestinationAlpha lands at 0.65 here and is the value this drop-down starts on.
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.4, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.45, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationAlpha";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.5, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.55, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseDestinationColor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.6, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "SourceAlphaSaturation";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.65, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "BlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.7, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "InverseBlendFactor";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown2;
            overallDropDown2.dropDownButtons.Add(tempB);
            overallDropDown2.interfaceObjects.Add(tempB);

            // Registered in both of the left panel's lists.
            leftPanel.dropDownList.Add(overallDropDown2);
            leftPanel.interfaceObjects.Add(overallDropDown2);
            // Feeds BlendState.AlphaDestinationBlend in Update.
            AlphaDestinationBlendB = overallDropDown2;
            // Sixth and lowest row, at 0.1. Its label starts at 0.025, the smallest offset on the
            // left panel.
            pos = (float)(0.1f);
            InterfacePanel AlphaBlendFunctionName = new InterfacePanel();
            // The AlphaBlendFunction label spans 0.025 to 0.125.
            AlphaBlendFunctionName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", leftPanel, currentController);
            AlphaBlendFunctionName.objectText = "AlphaBlendFunction";
            AlphaBlendFunctionName.hasText = true;
            AlphaBlendFunctionName.fullscreen = false;
            AlphaBlendFunctionName.textCentered = true;
            AlphaBlendFunctionName.textCenteredVert = true;
            AlphaBlendFunctionName.fontSize *= 0.75f;
            AlphaBlendFunctionName.fontType = 2;
            AlphaBlendFunctionName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            leftPanel.interfaceObjects.Add(AlphaBlendFunctionName);

            InterfaceDropDown overallDropDown1 = new InterfaceDropDown();
            overallDropDown1.Init(currentInterfaceName, "overallDropDown1", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", leftPanel, currentController);
            overallDropDown1.InitDropDown("MM\\BlankWideButtonDown", content);
            // Add, matching the value the overwrite sets again below.
            overallDropDown1.objectText = "Add";
            overallDropDown1.hasText = true;
            overallDropDown1.fontType = 2;
            overallDropDown1.fontSize = 0.8f;
            overallDropDown1.fullscreen = false;
            overallDropDown1.textCentered = true;
            overallDropDown1.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // The background spans 0.2 to 0.45. That range overlaps the fifth row's label and
            // drop-down (0.175 to 0.35) and the fourth row's label (0.325 to 0.425).
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.25, "MM\\blackScreen", leftPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // Five function options again, at 0.2, 0.25, 0.3, 0.35 and 0.4.
            tempB.Init(currentInterfaceName, "dAdd", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Add";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Max";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dMin", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Min";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dReverseSubtract", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.25, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "ReverseSubtract";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // Subtract ends at 0.45, where this row's background ends.
            tempB.Init(currentInterfaceName, "dSubtract", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.3, 0.7, 0.05, "MM\\BlankWideButtonUp", leftPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Subtract";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown1;
            overallDropDown1.dropDownButtons.Add(tempB);
            overallDropDown1.interfaceObjects.Add(tempB);

            // Last drop-down added to the left panel's lists.
            leftPanel.dropDownList.Add(overallDropDown1);
            leftPanel.interfaceObjects.Add(overallDropDown1);
            // Feeds BlendState.AlphaBlendFunction, the first group tested in Update.
            AlphaBlendFunctionB = overallDropDown1;
            // The left panel is added to this object only after all six rows have been built into
            // it.
            interfaceObjects.Add(leftPanel);
            // These six assignments set the starting selection and override the texts given when
            // each drop-down was built. With no further changes, the first Update builds a
            // BlendState with ColorSourceBlend One, ColorDestinationBlend InverseSourceAlpha,
            // AlphaSourceBlend InverseDestinationAlpha, AlphaDestinationBlend DestinationAlpha,
            // and both functions Add. Each value is one of its list's option labels, so each is
            // matched in Update.
            AlphaBlendFunctionB.objectText = "Add";
            AlphaDestinationBlendB.objectText = "DestinationAlpha";
            AlphaSourceBlendB.objectText = "InverseDestinationAlpha";
            ColorBlendFunctionB.objectText = "Add";
            ColorDestinationBlendB.objectText = "InverseSourceAlpha";
            ColorSourceBlendB.objectText = "One";

            InterfaceDropDownPanel rightPanel = new InterfaceDropDownPanel();
            // The right panel has the same size and top as the left one, 0.5 further across, and
            // also receives this object as its parent argument.
            rightPanel.Init(currentInterfaceName, "rightPanel", content, GraphicsDevice, Sw, Sh, 0.525, 0.05, 0.45, 0.9, "MM\\MenuPanel3", this, currentController);

            // The right panel's single row reuses pos 0.85, so its label and drop-down get the
            // same offsets as the left panel's top row.
            pos = (float)(0.85f);
            InterfacePanel depthStateName = new InterfacePanel();
            // The label spans 0.775 to 0.875, as on the left.
            depthStateName.Init(currentInterfaceName, "namePanel", content, GraphicsDevice, Sw, Sh, 0.05, pos - 0.075, 0.9, 0.1, "MM\\MenuPanel3", rightPanel, currentController);
            depthStateName.objectText = "DepthStencilState";
            depthStateName.hasText = true;
            depthStateName.fullscreen = false;
            depthStateName.textCentered = true;
            depthStateName.textCenteredVert = true;
            depthStateName.fontSize *= 0.75f;
            depthStateName.fontType = 2;
            depthStateName.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            rightPanel.interfaceObjects.Add(depthStateName);

            InterfaceDropDown overallDropDown = new InterfaceDropDown();
            overallDropDown.Init(currentInterfaceName, "overallDropDown6", content, GraphicsDevice, Sw, Sh, 0.05, pos, 0.9, 0.1, "MM\\BlankWideButtonUp", rightPanel, currentController);
            overallDropDown.InitDropDown("MM\\BlankWideButtonDown", content);
            // Default is the starting choice, which Update maps to DepthStencilState.Default.
            overallDropDown.objectText = "Default";
            overallDropDown.hasText = true;
            overallDropDown.fontType = 2;
            overallDropDown.fontSize = 0.8f;
            overallDropDown.fullscreen = false;
            overallDropDown.textCentered = true;
            overallDropDown.textCenteredVert = true;

            tempB = new InterfaceDropDownButton();
            // Background for the depth list, built in the same way as the left panel's backgrounds
            // but given rightPanel as its parent argument.
            tempB.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.65, "MM\\blackScreen", rightPanel, currentController);
            tempB.InitButton("MM\\blackScreen", content);
            tempB.visible = false;
            tempB.parentDropDown = overallDropDown;
            overallDropDown.dropDownButtons.Add(tempB);
            overallDropDown.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            // The three depth options sit at 0.95, 1.0 and 1.05. Their labels Default, DepthRead
            // and None are exactly the three strings Update tests for this drop-down.
            tempB.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.1, 0.7, 0.05, "MM\\BlankWideButtonUp", rightPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "Default";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown;
            overallDropDown.dropDownButtons.Add(tempB);
            overallDropDown.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.15, 0.7, 0.05, "MM\\BlankWideButtonUp", rightPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "DepthRead";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown;
            overallDropDown.dropDownButtons.Add(tempB);
            overallDropDown.interfaceObjects.Add(tempB);

            tempB = new InterfaceDropDownButton();
            tempB.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, pos + 0.2, 0.7, 0.05, "MM\\BlankWideButtonUp", rightPanel, currentController);
            tempB.InitButton("MM\\BlankWideButtonDown", content);
            tempB.visible = false;
            tempB.objectText = "None";
            tempB.hasText = true;
            tempB.fontType = 2;
            tempB.fontSize = 0.8f;
            tempB.fullscreen = false;
            tempB.textCentered = true;
            tempB.textCenteredVert = true;
            tempB.parentDropDown = overallDropDown;
            overallDropDown.dropDownButtons.Add(tempB);
            overallDropDown.interfaceObjects.Add(tempB);

            // Registered in the right panel's two lists like the left-panel drop-downs.
            rightPanel.dropDownList.Add(overallDropDown);
            rightPanel.interfaceObjects.Add(overallDropDown);
            // This is the field Update reads to choose testDepthState.
            DepthStateD = overallDropDown;
            // The right panel is added after the left, so it is the second object this Init adds
            // to interfaceObjects.
            interfaceObjects.Add(rightPanel);
        }

        /// <summary>
        /// Converts the current drop-down texts into graphics state on each call. Each BlendState
        /// field is decided by a chain of independent if tests comparing that drop-down's
        /// objectText with each option name and assigning the matching enum value. The depth choice
        /// is handled the same way but assigns a shared static instance. Each option label Init
        /// creates has a matching branch.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // The base update runs before the mapping, so any change it makes to the drop-down
            // texts on this call is picked up straight away.
            base.Update(mX, mY, mL, mR);

            // A new BlendState replaces the stored one on each call. In XNA and MonoGame, a state
            // object cannot be changed once it has been set on the device, so building a fresh one
            // avoids editing an instance that may already be bound. Any field whose text matches
            // no branch, and fields never touched here such as BlendFactor or ColorWriteChannels,
            // keep the constructor's values.
            controller.controllerGame.testBlendState = new BlendState();
            // The tests are separate ifs rather than else-ifs. Because the option names are all
            // different, at most one branch in a group can match. If objectText is null, string
            // equality returns false for every test, so the field keeps its constructor value and
            // nothing throws.
            if (AlphaBlendFunctionB.objectText == "Add")
            {
                controller.controllerGame.testBlendState.AlphaBlendFunction = BlendFunction.Add;
            }
            if (AlphaBlendFunctionB.objectText == "Max")
            {
                controller.controllerGame.testBlendState.AlphaBlendFunction = BlendFunction.Max;
            }
            if (AlphaBlendFunctionB.objectText == "Min")
            {
                controller.controllerGame.testBlendState.AlphaBlendFunction = BlendFunction.Min;
            }
            if (AlphaBlendFunctionB.objectText == "ReverseSubtract")
            {
                controller.controllerGame.testBlendState.AlphaBlendFunction = BlendFunction.ReverseSubtract;
            }
            if (AlphaBlendFunctionB.objectText == "Subtract")
            {
                controller.controllerGame.testBlendState.AlphaBlendFunction = BlendFunction.Subtract;
            }

            // The colour function is tested separately from the alpha function with the same five
            // names. For example, Add in both drop-downs gives BlendFunction.Add for both
            // channels.
            if (ColorBlendFunctionB.objectText == "Add")
            {
                controller.controllerGame.testBlendState.ColorBlendFunction = BlendFunction.Add;
            }
            if (ColorBlendFunctionB.objectText == "Max")
            {
                controller.controllerGame.testBlendState.ColorBlendFunction = BlendFunction.Max;
            }
            if (ColorBlendFunctionB.objectText == "Min")
            {
                controller.controllerGame.testBlendState.ColorBlendFunction = BlendFunction.Min;
            }
            if (ColorBlendFunctionB.objectText == "ReverseSubtract")
            {
                controller.controllerGame.testBlendState.ColorBlendFunction = BlendFunction.ReverseSubtract;
            }
            if (ColorBlendFunctionB.objectText == "Subtract")
            {
                controller.controllerGame.testBlendState.ColorBlendFunction = BlendFunction.Subtract;
            }



            // The destination-alpha chain lists the thirteen names alphabetically, and since only
            // one can match, the order of tests does not change the result. The starting text
            // DestinationAlpha lands on the second branch and sets Blend.DestinationAlpha.
            if (AlphaDestinationBlendB.objectText == "BlendFactor")
            {
                // BlendFactor and InverseBlendFactor weight by BlendState.BlendFactor. This method
                // never sets that colour, so it keeps the constructor's value.
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.BlendFactor;
            }
            if (AlphaDestinationBlendB.objectText == "DestinationAlpha")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.DestinationAlpha;
            }
            if (AlphaDestinationBlendB.objectText == "DestinationColor")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.DestinationColor;
            }
            if (AlphaDestinationBlendB.objectText == "InverseBlendFactor")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.InverseBlendFactor;
            }
            if (AlphaDestinationBlendB.objectText == "InverseDestinationAlpha")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.InverseDestinationAlpha;
            }
            if (AlphaDestinationBlendB.objectText == "InverseDestinationColor")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.InverseDestinationColor;
            }
            if (AlphaDestinationBlendB.objectText == "InverseSourceAlpha")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            }
            if (AlphaDestinationBlendB.objectText == "InverseSourceColor")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.InverseSourceColor;
            }
            if (AlphaDestinationBlendB.objectText == "One")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.One;
            }
            if (AlphaDestinationBlendB.objectText == "SourceAlpha")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.SourceAlpha;
            }
            if (AlphaDestinationBlendB.objectText == "SourceAlphaSaturation")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.SourceAlphaSaturation;
            }
            if (AlphaDestinationBlendB.objectText == "SourceColor")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.SourceColor;
            }
            if (AlphaDestinationBlendB.objectText == "Zero")
            {
                controller.controllerGame.testBlendState.AlphaDestinationBlend = Blend.Zero;
            }

            // The same thirteen tests, applied to AlphaSourceBlend. With the starting text
            // InverseDestinationAlpha, only the fifth test matches, giving
            // Blend.InverseDestinationAlpha.
            if (AlphaSourceBlendB.objectText == "BlendFactor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.BlendFactor;
            }
            if (AlphaSourceBlendB.objectText == "DestinationAlpha")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.DestinationAlpha;
            }
            if (AlphaSourceBlendB.objectText == "DestinationColor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.DestinationColor;
            }
            if (AlphaSourceBlendB.objectText == "InverseBlendFactor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.InverseBlendFactor;
            }
            if (AlphaSourceBlendB.objectText == "InverseDestinationAlpha")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.InverseDestinationAlpha;
            }
            if (AlphaSourceBlendB.objectText == "InverseDestinationColor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.InverseDestinationColor;
            }
            if (AlphaSourceBlendB.objectText == "InverseSourceAlpha")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.InverseSourceAlpha;
            }
            if (AlphaSourceBlendB.objectText == "InverseSourceColor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.InverseSourceColor;
            }
            if (AlphaSourceBlendB.objectText == "One")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.One;
            }
            if (AlphaSourceBlendB.objectText == "SourceAlpha")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            }
            if (AlphaSourceBlendB.objectText == "SourceAlphaSaturation")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.SourceAlphaSaturation;
            }
            if (AlphaSourceBlendB.objectText == "SourceColor")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.SourceColor;
            }
            if (AlphaSourceBlendB.objectText == "Zero")
            {
                controller.controllerGame.testBlendState.AlphaSourceBlend = Blend.Zero;
            }


            // Colour destination mapping. The start value InverseSourceAlpha matches the seventh
            // test here and gives Blend.InverseSourceAlpha.
            if (ColorDestinationBlendB.objectText == "BlendFactor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.BlendFactor;
            }
            if (ColorDestinationBlendB.objectText == "DestinationAlpha")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.DestinationAlpha;
            }
            if (ColorDestinationBlendB.objectText == "DestinationColor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.DestinationColor;
            }
            if (ColorDestinationBlendB.objectText == "InverseBlendFactor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.InverseBlendFactor;
            }
            if (ColorDestinationBlendB.objectText == "InverseDestinationAlpha")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.InverseDestinationAlpha;
            }
            if (ColorDestinationBlendB.objectText == "InverseDestinationColor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.InverseDestinationColor;
            }
            if (ColorDestinationBlendB.objectText == "InverseSourceAlpha")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            }
            if (ColorDestinationBlendB.objectText == "InverseSourceColor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.InverseSourceColor;
            }
            if (ColorDestinationBlendB.objectText == "One")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.One;
            }
            if (ColorDestinationBlendB.objectText == "SourceAlpha")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.SourceAlpha;
            }
            if (ColorDestinationBlendB.objectText == "SourceAlphaSaturation")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.SourceAlphaSaturation;
            }
            if (ColorDestinationBlendB.objectText == "SourceColor")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.SourceColor;
            }
            if (ColorDestinationBlendB.objectText == "Zero")
            {
                controller.controllerGame.testBlendState.ColorDestinationBlend = Blend.Zero;
            }



            // Colour source mapping. The start value One matches the ninth test, so the default
            // screen produces ColorSourceBlend One together with ColorDestinationBlend
            // InverseSourceAlpha.
            if (ColorSourceBlendB.objectText == "BlendFactor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.BlendFactor;
            }
            if (ColorSourceBlendB.objectText == "DestinationAlpha")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.DestinationAlpha;
            }
            if (ColorSourceBlendB.objectText == "DestinationColor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.DestinationColor;
            }
            if (ColorSourceBlendB.objectText == "InverseBlendFactor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.InverseBlendFactor;
            }
            if (ColorSourceBlendB.objectText == "InverseDestinationAlpha")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.InverseDestinationAlpha;
            }
            if (ColorSourceBlendB.objectText == "InverseDestinationColor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.InverseDestinationColor;
            }
            if (ColorSourceBlendB.objectText == "InverseSourceAlpha")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.InverseSourceAlpha;
            }
            if (ColorSourceBlendB.objectText == "InverseSourceColor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.InverseSourceColor;
            }
            if (ColorSourceBlendB.objectText == "One")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.One;
            }
            if (ColorSourceBlendB.objectText == "SourceAlpha")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.SourceAlpha;
            }
            if (ColorSourceBlendB.objectText == "SourceAlphaSaturation")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.SourceAlphaSaturation;
            }
            if (ColorSourceBlendB.objectText == "SourceColor")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.SourceColor;
            }
            if (ColorSourceBlendB.objectText == "Zero")
            {
                controller.controllerGame.testBlendState.ColorSourceBlend = Blend.Zero;
            }

            // Unlike the blend state, testDepthState is not rebuilt on each call and is assigned
            // only when the text matches. If the text matches none of the three names, the
            // previous testDepthState stays in place rather than being reset.
            if (DepthStateD.objectText == "Default")
            {
                // DepthStencilState.Default, DepthRead and None are static shared instances, so
                // each call assigns the same object reference and allocates nothing new.
                controller.controllerGame.testDepthState = Microsoft.Xna.Framework.Graphics.DepthStencilState.Default;
            }
            if (DepthStateD.objectText == "DepthRead")
            {
                controller.controllerGame.testDepthState = Microsoft.Xna.Framework.Graphics.DepthStencilState.DepthRead;
            }
            if (DepthStateD.objectText == "None")
            {
                controller.controllerGame.testDepthState = Microsoft.Xna.Framework.Graphics.DepthStencilState.None;
            }
        }
    }
}
