/*
 * Lays out, updates and draws one node in a tree of screen interface elements. Each node is placed
 * by fractions of its parent's pixel rectangle, or of the screen at the root. Init finds the
 * background texture in the game's shared texture list by name or loads its own, and builds eight
 * border pieces when usesBorders is already set. InitButton then appends overlay sprites, so it
 * has to follow Init. Update refreshes layout, scroll clipping and hover flags and recurses into
 * children; Draw renders the background, borders, sprites, children and then the text. The isDrawn
 * flag that Draw sets, and SetupDrawnVisibility clears, becomes isVisible at the end of the next
 * Update and gates Interact, while FormatText, DisplayText and the cursor methods handle wrapping,
 * the typing reveal and blinking cursors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A node owns its child nodes and overlay sprites. It reaches shared game state (texture list,
    /// fonts, settings, frame timing, mouse-over flags) through controller.controllerGame, so
    /// nearly every method depends on Init having set controller.
    /// </summary>
    public class InterfaceObject
    {
        //Background border variables
        public float backgroundBorderSize = 1f;
        /// <summary>
        /// When true, each layout refresh in Update rescales percentDimensions.X so the pixel width
        /// becomes fixedYtoXRatio times the pixel height. For example, 200x100 pixels with a ratio
        /// of 1 halves the width fraction, giving 100x100.
        /// </summary>
        public bool fixYtoX = false;
        public float fixedYtoXRatio = 1f;
        /// <summary>
        /// Only its X is read, as the upper clamp for percentDimensions.X in the fixYtoX step. As a
        /// struct field it starts at zero, so it has to be set whenever fixYtoX is used, or the
        /// width is clamped to zero.
        /// </summary>
        public Vector2 maxPercentDimensions;
        /// <summary>
        /// When true, DisplayText still reveals the text a piece at a time but draws neither of the
        /// tinted overlays made by DisplayAnimatedTextCursor.
        /// </summary>
        public bool animateTypingFinished = false;
        /// <summary>
        /// Overwritten from gameSettings.displayAnimatedText at the start of every DisplayText
        /// call, so setting it directly lasts only until the next text draw.
        /// </summary>
        public bool animateTypingEnabled = true;
        /// <summary>
        /// True while the typing reveal is running. DisplayText and DisplayAnimatedTextCursor set
        /// it to false once the computed character count reaches the text length, after which the
        /// whole text is drawn each frame.
        /// </summary>
        public bool animateTyping = true;
        /// <summary>
        /// Reveal length in seconds for the proportional rule, where the shown count is (length +
        /// 1) times elapsed time over this value; it also feeds the averaged per-character time.
        /// </summary>
        public float animatedTypingTimeMax = 1f;
        /// <summary>
        /// Seconds of reveal accumulated by DisplayText after the start delay;
        /// DisplayAnimatedTextCursor reads it without advancing it.
        /// </summary>
        public float animatedTypingTime = 0f;
        /// <summary>
        /// When true, the shown count is elapsed time divided by a per-character time instead of
        /// the proportional rule, so longer texts take longer to reveal.
        /// </summary>
        public bool animatedTypingUseCharCount = true;
        public float animatedTypingTimePerChar = 0.025f;
        /// <summary>
        /// When true, the per-character time is the mean of animatedTypingTimePerChar and
        /// animatedTypingTimeMax divided by the length. With 0.025 s, 1 s and 20 characters it is
        /// (0.025 + 0.05) / 2 = 0.0375 s, so the 20 characters take 0.75 s.
        /// </summary>
        public bool animatedTypingMofidyTimePerChar = true;
        public float animatedTypingTimePerCharModified = 0.025f;
        /// <summary>
        /// Call counter for the overlay tint in DisplayAnimatedTextCursor. Below 30 the leading
        /// glyph mixes toward yellow, from 30 to 40 toward yellow-green, and on reaching 40 the
        /// counter restarts.
        /// </summary>
        public int animatedCursorColorInt = 0;
        /// <summary>
        /// Index rolled by gameRand.Next(0, 12), so 0 to 11. Values 1 to 9 show a fixed scramble
        /// glyph; 0, 10 and 11 show the real next character.
        /// </summary>
        public int animatedTypingChar = 0;
        /// <summary>
        /// Counts down by frame time in DisplayAnimatedTextCursor. Each time it reaches zero a new
        /// index is rolled and the timer is reset to animatedTypingCharTimerMax. With 0.01 s and 60
        /// frames per second, the glyph changes every frame.
        /// </summary>
        public float animatedTypingCharTimer = 0f;
        public float animatedTypingCharTimerMax = 0.01f;
        /// <summary>
        /// Extra scale for the leading glyph in DisplayAnimatedTextCursor. DisplayText also uses (1
        /// - this) / 2 of the line height to lift that glyph, which is 0.075 of a line at 1.15.
        /// </summary>
        public float animatedStringScaleMultiplier = 1.15f;
        /// <summary>
        /// Decremented on each animated DisplayText call. While it is still positive, a frame
        /// longer than 1/40 s counts as only 1/40 s, so the first frames cannot jump the reveal
        /// forward; starting from 3, the first two calls are capped.
        /// </summary>
        public int animatedFrameDelay = 3;
        /// <summary>
        /// Seconds to wait before the reveal begins. While it is positive, DisplayText subtracts
        /// the frame time and returns without drawing any text.
        /// </summary>
        public float timeUntilAnimatedTyping = 0.1f;
        public float animatedTypingPrevLinePercent = 1f;
        /// <summary>
        /// Only the value "desaturate" changes anything: it makes every sprite and text batch begun
        /// here use the game's desaturateEffect.
        /// </summary>
        public string effectType = "none";
        public float buttonSpriteAlpha = 1f;
        /// <summary>
        /// Cleared at the start of each Update and, while the node is visible, set again when the
        /// last overlay sprite is visible. It therefore reflects sprite visibility as it stood
        /// before this frame's Interact call.
        /// </summary>
        public bool buttonIsHighlighted = false;
        /// <summary>
        /// When true, visible overlay sprites take drawColor times buttonSpriteAlpha, unless
        /// hasSeparateDownAlpha or hasSeparateDownColor override it later in Draw.
        /// </summary>
        public bool hasButtonDownSpriteAlpha = false;
        /// <summary>
        /// Folder name inserted into the eight border texture names in Init, so it must be set
        /// before Init runs.
        /// </summary>
        public string borderFolder = "B1";
        /// <summary>
        /// Border thickness as a fraction of the node's height; borderWidth is the same as a
        /// fraction of its width. Init uses both for the stored piece layout, and Draw overwrites
        /// them when usesAutomaticBorders is on.
        /// </summary>
        public float borderHeight = 0.025f;
        public float borderWidth = 0.025f;
        /// <summary>
        /// Filled by Init in the fixed order top, bottom, left, right, top-left, top-right,
        /// bottom-left, bottom-right. Draw places each piece by its index in this list, so the
        /// order must not change.
        /// </summary>
        public List<InterfaceBorderData> borderData = new List<InterfaceBorderData>();
        /// <summary>
        /// When true, Draw recomputes borderWidth and borderHeight so the border is a fixed number
        /// of screen pixels thick whatever the node's size.
        /// </summary>
        public bool usesAutomaticBorders = true;
        /// <summary>
        /// Border thickness as a fraction of screen width, truncated to whole pixels. On a
        /// 1920-wide screen, 1920 * 0.0025 = 4.8 gives 4 pixels, which on a 400-pixel-wide node
        /// sets borderWidth to 0.01.
        /// </summary>
        public float borderPercentOfSW = 0.0025f;
        /// <summary>
        /// When true, Interact does not set the game's mouseOverInterface flag while the cursor is
        /// over this node; allowsRightClickThrough does the same for mouseOverInterfaceRight.
        /// </summary>
        public bool allowsClickThrough = false;
        public bool allowsRightClickThrough = false;
        /// <summary>
        /// When true and the node is visible, Update copies allowsRightClickThrough to each child
        /// and sets this flag on it. Because children update after that copy, the setting reaches
        /// the whole subtree in the same frame.
        /// </summary>
        public bool passOnAllowsRightClickThrough = false;
        /// <summary>
        /// Set by Update: true when the cursor lies outside the parent scroll panel's rectangle,
        /// with edges counting as outside. It is false when the cursor is inside or when there is
        /// no scroll panel.
        /// </summary>
        public bool scrollPanelMouseOutOfRange = false;
        /// <summary>
        /// Picks the pass in which Draw renders this node's own graphics: back nodes draw when
        /// controller.drawingBackObjects is true, all others when it is false.
        /// </summary>
        public bool isBackObject = false;
        /// <summary>
        /// Must be true before Init for the border pieces to be built; Draw reads it again to
        /// decide whether to draw them.
        /// </summary>
        public bool usesBorders = false;
        public Color borderColor = Color.White;
        /// <summary>
        /// When true, border pieces are tinted with borderColor instead of the flashed draw color.
        /// </summary>
        public bool hasBorderColor = false;
        /// <summary>
        /// When true, parentScrollPanel must be non-null. Update reads the panel every frame to
        /// clip this node vertically and to test the mouse against it.
        /// </summary>
        public bool hasParentScrollPanel = false;
        public InterfaceObject parentScrollPanel;
        /// <summary>
        /// Left edge of the drawn texture region as a fraction of the texture width. The sprite and
        /// border source rectangles are built from it together with sourceRectangleY,
        /// sourceRectangleWidth and sourceRectangleHeight.
        /// </summary>
        public float sourceRectangleX = 0f;
        public float sourceRectangleY = 0f;
        public float rotation = 0f;
        /// <summary>
        /// When true, ResizeInterfaceObject restores the unformatted text and runs FormatText again
        /// with the saved widths, so the wrapping follows the new size.
        /// </summary>
        public bool autoFormat = false;
        /// <summary>
        /// Text as it stood before FormatText replaced hotkey tokens and inserted line breaks.
        /// ResizeInterfaceObject starts from it, so formatting again does not stack hyphens or
        /// breaks.
        /// </summary>
        public string originalText = null;
        public string imageObjectText = null;
        /// <summary>
        /// One entry per formatted line, copied from the matching FormatText width entry, or from
        /// the last entry when there are more lines. X is the width fraction; Y and Z are carried
        /// along unchanged.
        /// </summary>
        public List<Vector3> lineIndents = new List<Vector3>();
        public int id = -1;
        /// <summary>
        /// When true and the game window is active, Draw fades the background color up and down in
        /// a triangle wave that takes flashPeriod seconds each way.
        /// </summary>
        public bool flashing = false;
        /// <summary>
        /// Position in the flash cycle, kept between 0 and flashPeriod by reflecting at both ends;
        /// the draw color is scaled by currentFlash / flashPeriod.
        /// </summary>
        public float currentFlash = 0f;
        /// <summary>
        /// Text is clipped to the drawn rectangle only when this and useScissorsInherited are both
        /// true and the node is partly scrolled out of its panel.
        /// </summary>
        public bool useScissors = true;
        /// <summary>
        /// While this node is visible and this flag is false, Update sets it to false on every
        /// child, so turning it off on one node disables text clipping for its whole subtree.
        /// </summary>
        public bool useScissorsInherited = true;
        /// <summary>
        /// Screen rectangle of the clipped background as last computed in Draw; DisplayText and
        /// DisplayAnimatedTextCursor reuse it as the scissor area.
        /// </summary>
        public Rectangle rectangle = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Scratch rectangle for the clamped scissor area, rebuilt on each text draw that clips.
        /// </summary>
        Rectangle scissorsRectangle = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Used in the scroll-clip tests of GetSourceRectangleDimensions and
        /// GetSourceRectangleDimensionsR. Algebraically its two terms add back to the full node
        /// height, so any nonzero value gives the same result.
        /// </summary>
        public float scrollLineModifier = 1f;
        /// <summary>
        /// Texture-space rectangle last passed to the background and sprite draws, rebuilt each
        /// Draw from the texture size and the four source fractions.
        /// </summary>
        public Rectangle sourceRectangle = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Fraction of the texture width drawn. It also scales the destination width, so values
        /// below 1 crop the image rather than squeeze it.
        /// </summary>
        public float sourceRectangleWidth = 1f;
        public float sourceRectangleHeight = 1f;
        /// <summary>
        /// Multiplier on font line spacing when measuring text height; Draw sets it when the screen
        /// is wider than 16:9, as explained there.
        /// </summary>
        public float lineSpacingModifier = 1f;
        public bool keyed = false;
        public bool keyedRight = false;
        public bool isToggle = false;
        public bool numbersOnly = false;
        public bool lettersOnly = false;
        /// <summary>
        /// Becomes true once the background file name matches an entry in
        /// controllerGame.textureData. The shared texture and SpriteBatch at textureID are then
        /// drawn instead of this node's own.
        /// </summary>
        public bool usingSharedTexture = false;
        public int textureID = 0;
        /// <summary>
        /// Same as usingSharedTexture, but for the overlay sprites, with buttonTextureID as the
        /// index; this one flag covers every sprite of the node.
        /// </summary>
        public bool buttonUsingSharedTexture = false;
        public int buttonTextureID = 0;
        /// <summary>
        /// The hasSeparateDown flags switch Draw and DisplayText to other color, alpha or text
        /// visibility while a pressed sprite is showing; without them the normal values are used.
        /// </summary>
        public bool hasSeparateDownColor = false;
        public bool hasSeparateDownTextColor = false;
        public bool hasSeparateDownAlpha = false;
        /// <summary>
        /// When true, Draw rewrites hasText each frame from downTextVisibility or upTextVisibility,
        /// so assigning hasText directly has no lasting effect.
        /// </summary>
        public bool hasSeparateDownTextVisibility = false;
        public bool upTextVisibility = false;
        /// <summary>
        /// True when any overlay sprite was visible after this frame's Interact or, with
        /// inheritButtonState, when the parent's was. Draw and DisplayText treat it as the pressed
        /// state.
        /// </summary>
        public bool buttonDownSpriteVisible = false;
        /// <summary>
        /// When true, Update copies the parent's pressed state after the children's updates. The
        /// parent ran its own Update before calling this one, so the value comes from the current
        /// frame.
        /// </summary>
        public bool inheritButtonState = false;
        public bool buttonDisabled = false;
        public bool mouseOverDisabled = false;
        public string activationUnitType = " ";
        public int objectDataID = -1;
        public string objectDataType = "";
        public float objectDataFloat = 0f;
        /// <summary>
        /// Selects the font: 1 to 4 map to textSpriteFont through textSpriteFont4, and any other
        /// value falls through to textSpriteFont5. Types 3 and 4 also widen spaces when drawn.
        /// </summary>
        public int fontType = 1;
        /// <summary>
        /// Seconds for the flash to go from dark to full, or back.
        /// </summary>
        public float flashPeriod = 1f;
        /// <summary>
        /// +1 while brightening and -1 while dimming; Draw flips it when currentFlash passes either
        /// end.
        /// </summary>
        public float flashDirection = 1f;
        public Color objectColor = Color.White;
        public Color textColor = Color.White;
        public Color buttonObjectColor = Color.White;
        public Color buttonTextColor = Color.White;
        /// <summary>
        /// Alpha multiplier used instead of alpha while the pressed state shows, when
        /// hasSeparateDownAlpha is set.
        /// </summary>
        public float downAlpha = 1f;
        public bool downTextVisibility = true;
        public string unitPortraitToDisplay = "null";
        public string unitPortraitToDisplayLast = "null";
        public bool unitPortraitToDisplayChanged = false;
        /// <summary>
        /// Hover panels tied to this node. When this node is not visible, Update hides them and
        /// their direct children; this class never shows them.
        /// </summary>
        public InterfaceObject mouseOverInfo = null;
        public InterfaceObject mouseOverInfo2 = null;
        /// <summary>
        /// Null for a root. Layout fractions are taken against the parent's pixel rectangle, or
        /// against the screen at the root.
        /// </summary>
        public InterfaceObject parent;
        public InterfaceController controller;
        public string interfaceName;
        public string name;

        public string interfaceObjectType;

        /// <summary>
        /// Whether this node takes part at all. Update skips layout and clipping work while it is
        /// false, and a parent's Draw skips a child that is not visible.
        /// </summary>
        public bool visible = false;
        /// <summary>
        /// Whether the node was drawn in the last frame. It is copied from isDrawn at the end of
        /// Update and set true by Draw, and Interact ignores the mouse while it is false.
        /// </summary>
        public bool isVisible = false;
        /// <summary>
        /// Set true by Draw and cleared across the subtree by SetupDrawnVisibility, so it records
        /// whether a Draw reached this node since the last clear.
        /// </summary>
        public bool isDrawn = false;
        public bool movable = false;
        public bool fullscreen = false;
        public Vector3 initialOffset;
        public float percentDone = 1f;
        /// <summary>
        /// Only the root's screen size feeds pixel layout, through GetRootScreenSize. Each node's
        /// own value is used for the font aspect test, automatic border thickness, SetPosition and
        /// SetScale.
        /// </summary>
        public float screenWidth;
        public float screenHeight;
        /// <summary>
        /// Base text scale. Text is drawn at half of it, further reduced by the aspect rule when
        /// the screen is wider than 16:9.
        /// </summary>
        public float fontSize = 1f;
        /// <summary>
        /// Effective text scale, recomputed by FormatText and Draw as fontSize * 0.5, times wsRatio
        /// when that is below 1. At 2560x1080, wsRatio is (1080 / 2560) / 0.5625 = 0.75, so
        /// fontSize 1 gives 0.375.
        /// </summary>
        public float modifiedFontSize = 1f;
        /// <summary>
        /// Written only by the private SetPosition and SetScale; Draw computes its rectangles from
        /// pixelOffset and pixelDimensions instead.
        /// </summary>
        public Vector3 backgroundPosition;
        public Vector3 backgroundScale;
        /// <summary>
        /// X stretches the drawn width; Y keeps only the bottom part of the node. At Y = 0.3,
        /// shadeAmount is 300, so the rectangle starts 70 percent of the way down and is 30 percent
        /// tall, and the text follows that shortened rectangle.
        /// </summary>
        public Vector2 dynamicScale = new Vector2(1, 1);
        public bool hasParent = false;
        public Vector3 parentBackgroundPosition;
        public Vector3 parentBackgroundScale;
        public float reducedActiveScale = 1f;
        public float reducedActiveScaleX = 1f;
        public float reducedActiveScaleY = 1f;
        public float alpha = 1f;
        /// <summary>
        /// Pixel size of the background texture. Draw divides pixelDimensions by it and then
        /// multiplies back, so the drawn rectangle matches pixelDimensions whatever the texture
        /// size.
        /// </summary>
        public float baseWidth;
        public float baseHeight;
        /// <summary>
        /// Top-left corner and size in screen pixels, derived from the percent fields through the
        /// parent chain and refreshed by Init, ResizeInterfaceObject and Update.
        /// </summary>
        public Vector2 pixelOffset;
        public Vector2 pixelDimensions;
        /// <summary>
        /// Position and size as fractions of the parent's pixel rectangle, or of the screen at the
        /// root.
        /// </summary>
        public Vector2 percentOffset;
        public Vector2 percentDimensions;
        /// <summary>
        /// Update compares only the Y of the parent's pair. A child whose parent's percentOffset.Y
        /// differs from the parent's lastPercentOffset.Y recomputes its own pixels and flags its
        /// children.
        /// </summary>
        public Vector2 lastPercentOffset;
        public Vector2 lastPercentDimensions;
        /// <summary>
        /// When set, the next Update recomputes pixel layout, the hit box and fixYtoX, recomputes
        /// and flags the children, and then clears this flag.
        /// </summary>
        public bool posNeedsUpdate = false;
        public int maxCharacters = 20;
        public List<InterfaceSprite> unitPortraitSprites;

        public Matrix mScreenScale;
        public Matrix mScale;
        public Matrix mTranslation;
        public Matrix mScaleAndTranslate;

        /// <summary>
        /// Length in seconds of one cursor blink; DisplayCursor draws the bar only in the second
        /// half of each cycle.
        /// </summary>
        public float blinkCycle = 1f;
        /// <summary>
        /// This node's own texture and SpriteBatch, used only when usingSharedTexture is false;
        /// Draw reloads them if the batch has been disposed.
        /// </summary>
        public Texture2D backgroundTexture;
        public SpriteBatch backgroundSprite;
        /// <summary>
        /// Overlay sprites added by InitButton and drawn over the background when their visible
        /// flag is set; the last one's visibility marks the node as highlighted.
        /// </summary>
        public List<InterfaceSprite> interfaceSprites;
        /// <summary>
        /// Hit box for Interact, with its edges excluded. It is refreshed with the pixel layout in
        /// Init, ResizeInterfaceObject and the posNeedsUpdate step of Update.
        /// </summary>
        public Vector2 upperLeft;
        public Vector2 lowerRight;

        /// <summary>
        /// Child nodes, updated, drawn and deleted through this list. Init creates the list, so
        /// children can only be added after Init.
        /// </summary>
        public List<InterfaceObject> interfaceObjects;

        public GraphicsDeviceManager Graphics_Device;
        /// <summary>
        /// Name used to find the texture again in the shared list, or to reload it, when the
        /// device's resources have been disposed.
        /// </summary>
        public string textureFileName = "";

        /// <summary>
        /// Text is drawn only when this is true and objectText is not null; with
        /// hasSeparateDownTextVisibility, Draw overwrites it each frame.
        /// </summary>
        public bool hasText = false;
        /// <summary>
        /// textCentered centers the text block horizontally in the drawn rectangle and
        /// textCenteredVert centers it vertically; each of the four combinations has its own
        /// placement branch in Draw.
        /// </summary>
        public bool textCentered = false;
        public bool textCenteredVert = false;
        /// <summary>
        /// Text to draw, possibly with line breaks inserted by FormatText.
        /// ReplaceHotkeyReferencesInText and FormatText split it without a null check.
        /// </summary>
        public string objectText = null;
        /// <summary>
        /// Width table from the last FormatText call that had entries, reused by
        /// ResizeInterfaceObject. Each entry's X is a fraction of pixelDimensions.X for one line.
        /// </summary>
        public List<Vector3> formatInPercentX = new List<Vector3>();
        /// <summary>
        /// Blink phase in seconds, advanced by both DisplayCursor and DisplayAnimatedTextCursor and
        /// reset to 0 once it passes blinkCycle.
        /// </summary>
        public float currentBlink = 0f;

        /// <summary>
        /// Sets identity, layout and textures for a new node. The parent's percent fields must
        /// already be set, because pixel layout is derived from the parent chain. usesBorders,
        /// borderWidth, borderHeight and borderFolder must be set beforehand, because the border
        /// pieces are built here. The child and sprite lists are created last, so calling Init
        /// again drops any existing children and sprites.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // Starts as not drawn, so Interact ignores the mouse until a Draw has happened and
            // Update has copied that back.
            isVisible = false;

            Graphics_Device = GraphicsDevice;
            parent = currentParent;
            controller = currentController;
            interfaceName = currentInterfaceName;
            name = currentName;

            interfaceObjectType = "InterfaceObject";

            // Screen size matters for pixel layout only at the root; see GetRootScreenSize.
            screenWidth = Sw;
            screenHeight = Sh;

            visible = true;

            percentOffset.X = (float)percentOffsetW;
            percentOffset.Y = (float)percentOffsetH;
            // Recorded so that children can compare this node's vertical offset against it in
            // Update.
            lastPercentOffset.X = percentOffset.X;
            lastPercentOffset.Y = percentOffset.Y;

            percentDimensions.X = (float)percentSizeW;
            percentDimensions.Y = (float)percentSizeH;

            // Size is the product of percent sizes up the chain times the root screen size; the
            // offset below adds each level's fraction of its parent's size.
            pixelDimensions = GetParentPixelDimensions();

            pixelOffset = GetParentPixelOffset();

            upperLeft.X = pixelOffset.X;
            upperLeft.Y = pixelOffset.Y;

            lowerRight.X = pixelOffset.X + pixelDimensions.X;
            lowerRight.Y = pixelOffset.Y + pixelDimensions.Y;

            baseWidth = 1;
            baseHeight = 1;

            // Content path of the background, built by prefixing the file name; the bare name is
            // kept for lookups in the shared list.
            string textureFile = "T\\IT\\" + filename;
            textureFileName = filename;

            // Scans the whole shared list without stopping, so if several entries share the name
            // the last one wins; when nothing matches, usingSharedTexture keeps its earlier value.
            for (int i = 0; i < controller.controllerGame.textureData.Count; i++)
            {
                if (filename == controller.controllerGame.textureData[i].name)
                {
                    usingSharedTexture = true;
                    textureID = i;
                }
            }

            // Only an unshared background gets its own texture and SpriteBatch; a shared one only
            // borrows the list entry's texture size.
            if (!usingSharedTexture)
            {
                backgroundTexture = content.Load<Texture2D>(textureFile);
                backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                baseWidth = backgroundTexture.Width;
                baseHeight = backgroundTexture.Height;
            }
            else
            {
                baseWidth = controller.controllerGame.textureData[textureID].texture.Width;
                baseHeight = controller.controllerGame.textureData[textureID].texture.Height;
            }

            // Builds the eight pieces as fractions of the node. Edges run between the corners, so
            // top and bottom span 1 - 2 * borderWidth and left and right span 1 - 2 *
            // borderHeight. Draw places the pieces by list index, not from these offsets.
            if (usesBorders)
            {
                InterfaceBorderData tempData = new InterfaceBorderData();

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(borderWidth, 0);
                tempData.dimensions = new Vector2(1 - borderWidth * 2, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\Top";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(borderWidth, 1 - borderHeight);
                tempData.dimensions = new Vector2(1 - borderWidth * 2, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\Bottom";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(0, borderHeight);
                tempData.dimensions = new Vector2(borderWidth, 1 - borderHeight * 2);
                tempData.filename = "B\\" + borderFolder + "\\Left";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(1 - borderWidth, borderHeight);
                tempData.dimensions = new Vector2(borderWidth, 1 - borderHeight * 2);
                tempData.filename = "B\\" + borderFolder + "\\Right";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(0, 0);
                tempData.dimensions = new Vector2(borderWidth, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\TopLeft";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(1 - borderWidth, 0);
                tempData.dimensions = new Vector2(borderWidth, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\TopRight";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(0, 1-borderHeight);
                tempData.dimensions = new Vector2(borderWidth, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\BottomLeft";
                borderData.Add(tempData);

                tempData = new InterfaceBorderData();
                tempData.offset = new Vector2(1 - borderWidth, 1 - borderHeight);
                tempData.dimensions = new Vector2(borderWidth, borderHeight);
                tempData.filename = "B\\" + borderFolder + "\\BottomRight";
                borderData.Add(tempData);

                // Points each piece at the shared texture entry whose name equals its file name,
                // with the last match winning. A piece with no match keeps the textureID it was
                // created with, and Draw checks that index against the list size.
                if (borderData != null)
                {
                    for (int i = 0; i < borderData.Count; i++)
                    {
                        for (int i2 = 0; i2 < controller.controllerGame.textureData.Count; i2++)
                        {
                            if (borderData[i].filename == controller.controllerGame.textureData[i2].name)
                            {
                                borderData[i].textureID = i2;
                            }
                        }
                    }
                }
            }

            // Created after everything else, so InitButton and adding children must come after
            // Init.
            interfaceObjects = new List<InterfaceObject>();
            interfaceSprites = new List<InterfaceSprite>();
        }

        /// <summary>
        /// Swaps the background texture after Init, using the same lookup as Init: a shared entry
        /// with the same name, or else a load through the game's content manager with a new
        /// SpriteBatch. baseWidth and baseHeight follow the new texture, so the drawn size stays
        /// pixelDimensions.
        /// </summary>
        public void ReplaceBackgroundTexture(string inTextureFile)
        {
            string textureFile = "T\\IT\\" + inTextureFile;
            textureFileName = inTextureFile;
            for (int i = 0; i < controller.controllerGame.textureData.Count; i++)
            {
                if (inTextureFile == controller.controllerGame.textureData[i].name)
                {
                    usingSharedTexture = true;
                    textureID = i;
                }
            }

            if (!usingSharedTexture)
            {
                backgroundTexture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                baseWidth = backgroundTexture.Width;
                baseHeight = backgroundTexture.Height;
            }
            else
            {
                baseWidth = controller.controllerGame.textureData[textureID].texture.Width;
                baseHeight = controller.controllerGame.textureData[textureID].texture.Height;
            }
        }

        /// <summary>
        /// Replaces bracketed tokens in objectText with wording for the control in use. Matching is
        /// by whole space-separated word, so a token joined to punctuation or to a line break is
        /// left as it is.
        /// </summary>
        public void ReplaceHotkeyReferencesInText()
        {
            // Splitting on single spaces keeps empty entries for repeated spaces, so the rebuild
            // below keeps inner spacing. A leading space is dropped, because the first empty word
            // adds nothing and a space is only added once the text is non-empty.
            string[] splitObjectText = objectText.Split(' ');
            List<string> newWords = new List<string>();

            for (int i = 0; i < splitObjectText.Length; i++)
            {
                newWords.Add(splitObjectText[i]);
            }

            for (int i = 0; i < newWords.Count; i++)
            {
                // The three movement tokens map to fixed right-button wording; only [buildClick]
                // reads a setting.
                if (newWords[i] == "[moveButton]")
                {
                    newWords[i] = "right";
                }
                if (newWords[i] == "[moveClick]")
                {
                    newWords[i] = "right click";
                }
                if (newWords[i] == "[moveClicking]")
                {
                    newWords[i] = "right clicking";
                }
                if (newWords[i] == "[buildClick]")
                {
                    // Any placeModules setting other than exactly "Left Click" yields the
                    // right-click wording.
                    if (controller.controllerGame.gameSettings.placeModules == "Left Click")
                    {
                        newWords[i] = "left click";
                    }
                    else
                    {
                        newWords[i] = "right click";
                    }
                }
            }

            objectText = "";

            for (int i = 0; i < newWords.Count; i++)
            {
                if (objectText.Length > 0)
                {
                    objectText += " ";
                }
                objectText += newWords[i];
            }
        }

        /// <summary>
        /// Wraps objectText to per-line widths. Each entry of inPercentX gives in X a line's
        /// maximum width as a fraction of pixelDimensions.X, and the last entry repeats for extra
        /// lines. The steps are: replace hotkey tokens, hyphenate words too wide for the first
        /// width, move trailing words of overlong lines onto following lines, record lineIndents
        /// and join the lines. pixelDimensions and the screen size must be current.
        /// </summary>
        public void FormatText(List<Vector3> inPercentX)
        {
            // An empty width list returns before anything is saved, so ResizeInterfaceObject keeps
            // using the previous table and text.
            if (inPercentX.Count == 0)
            {
                return;
            }
            formatInPercentX = inPercentX;
            // Saved before hotkey replacement and wrapping, so a later resize can start again from
            // the raw text.
            originalText = objectText;

            ReplaceHotkeyReferencesInText();

            // The word-breaking phase below uses only this first width, for every line.
            float maxTextWidth = pixelDimensions.X * inPercentX[0].X;
            // Same scale rule as Draw, so the measured widths match the drawn ones.
            modifiedFontSize = fontSize * 0.5f;

            float aspectRatio = screenHeight / screenWidth;
            float wsRatio = aspectRatio / 0.5625f;

            if (wsRatio < 1.0f)
            {
                modifiedFontSize *= wsRatio;
            }

            Vector2 measure;
            string appendDot = "";
            if (fontType == 1)
            {
                measure = controller.controllerGame.textSpriteFont.MeasureString(objectText + appendDot);
            }
            else if (fontType == 2)
            {
                measure = controller.controllerGame.textSpriteFont2.MeasureString(objectText + appendDot);
            }
            else if (fontType == 3)
            {
                measure = controller.controllerGame.textSpriteFont3.MeasureString(objectText + appendDot);
            }
            else if (fontType == 4)
            {
                measure = controller.controllerGame.textSpriteFont4.MeasureString(objectText + appendDot);
            }
            else
            {
                measure = controller.controllerGame.textSpriteFont5.MeasureString(objectText + appendDot);
            }
            // Converts font units to screen pixels with the same factor DisplayText passes to
            // DrawString. 100 units on a 1280-wide viewport with modifiedFontSize 0.5 gives 100 *
            // (1280 / 1920) * 0.5 = 33 pixels after truncation.
            measure.X = measure.X * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
            measure.X = (int)((float)measure.X * modifiedFontSize);

            // Existing line breaks are kept: each piece is wrapped on its own and can only grow
            // into more lines.
            string[] splitObjectText = objectText.Split('\n');
            List<string> newLines = new List<string>();
            for (int i = 0; i < splitObjectText.Length; i++)
            {
                newLines.Add(splitObjectText[i]);
            }

            // A zero or negative first width skips hyphenation entirely.
            if (maxTextWidth > 0)
            {
                for (int z = 0; z < newLines.Count; z++)
                {
                    string[] splitWords = newLines[z].Split(' ');
                    List<string> newWords = new List<string>();
                    for (int i = 0; i < splitWords.Length; i++)
                    {
                        newWords.Add(splitWords[i]);
                    }
                    for (int i = 0; i < newWords.Count; i++)
                    {
                        // Each word is measured with a trailing space and hyphen, so a broken
                        // piece has room for the hyphen added after the loop.
                        bool wordBroken = false;
                        if (fontType == 1)
                        {
                            measure = controller.controllerGame.textSpriteFont.MeasureString(newWords[i] + appendDot + " -");
                        }
                        else if (fontType == 2)
                        {
                            measure = controller.controllerGame.textSpriteFont2.MeasureString(newWords[i] + appendDot + " -");
                        }
                        else if (fontType == 3)
                        {
                            measure = controller.controllerGame.textSpriteFont3.MeasureString(newWords[i] + appendDot + " -");
                        }
                        else if (fontType == 4)
                        {
                            measure = controller.controllerGame.textSpriteFont4.MeasureString(newWords[i] + appendDot + " -");
                        }
                        else
                        {
                            measure = controller.controllerGame.textSpriteFont5.MeasureString(newWords[i] + appendDot + " -");
                        }
                        measure.X = measure.X * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                        measure.X = (int)((float)measure.X * modifiedFontSize);

                        // Moves the word's last character into a new word that follows it, one
                        // character at a time, until the rest fits. The first move inserts the new
                        // word. Later moves prepend to it, so the split-off part keeps its order.
                        // A word that cannot fit even as one character keeps that one character.
                        while (measure.X > maxTextWidth && newWords[i].Length > 1)
                        {
                            if (!wordBroken)
                            {
                                newWords.Insert(i + 1, newWords[i].Substring(newWords[i].Length - 1, 1));
                                newWords[i] = newWords[i].Substring(0, newWords[i].Length - 1);
                                wordBroken = true;
                            }
                            else
                            {
                                newWords[(i + 1)] = newWords[i].Substring(newWords[i].Length - 1, 1) + newWords[(i + 1)];
                                newWords[i] = newWords[i].Substring(0, newWords[i].Length - 1);
                            }
                            if (fontType == 1)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(newWords[i] + appendDot + " -");
                            }
                            else if (fontType == 2)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(newWords[i] + appendDot + " -");
                            }
                            else if (fontType == 3)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(newWords[i] + appendDot + " -");
                            }
                            else if (fontType == 4)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(newWords[i] + appendDot + " -");
                            }
                            else
                            {
                                measure = controller.controllerGame.textSpriteFont5.MeasureString(newWords[i] + appendDot + " -");
                            }
                            measure.X = measure.X * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.X = (int)((float)measure.X * modifiedFontSize);
                        }
                        // The hyphen goes on the kept head. The loop then reaches the inserted
                        // tail as the next word, so a tail that is still too wide is split again,
                        // turning one long word into several hyphenated pieces.
                        if (wordBroken)
                        {
                            newWords[i] += "-";
                        }
                    }

                    // Rejoins this line's words with single spaces. Split pieces are still on the
                    // same line here; the next phase moves them onto new lines.
                    newLines[z] = "";

                    for (int i = 0; i < newWords.Count; i++)
                    {
                        if (newLines[z].Length > 0)
                        {
                            newLines[z] += " ";
                        }
                        newLines[z] += newWords[i];
                    }
                }
            }

            // Index into inPercentX for the width of the current output line. It advances once for
            // a line that fits at once and once when an overlong line first pushes a word down;
            // past the end of the table, the last entry is used.
            int inPercentXIterator = 0;
            for (int z = 0; z < newLines.Count; z++)
            {
                if (inPercentXIterator < inPercentX.Count)
                {
                    maxTextWidth = pixelDimensions.X * inPercentX[inPercentXIterator].X;
                }
                else
                {
                    maxTextWidth = pixelDimensions.X * inPercentX.Last<Vector3>().X;
                }
                // Tracks whether this line has already created its overflow line.
                bool foundSpace = false;
                if (fontType == 1)
                {
                    measure = controller.controllerGame.textSpriteFont.MeasureString(newLines[z] + appendDot);
                }
                else if (fontType == 2)
                {
                    measure = controller.controllerGame.textSpriteFont2.MeasureString(newLines[z] + appendDot);
                }
                else if (fontType == 3)
                {
                    measure = controller.controllerGame.textSpriteFont3.MeasureString(newLines[z] + appendDot);
                }
                else if (fontType == 4)
                {
                    measure = controller.controllerGame.textSpriteFont4.MeasureString(newLines[z] + appendDot);
                }
                else
                {
                    measure = controller.controllerGame.textSpriteFont5.MeasureString(newLines[z] + appendDot);
                }
                measure.X = measure.X * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                measure.X = (int)((float)measure.X * modifiedFontSize);

                if (measure.X <= maxTextWidth)
                {
                    inPercentXIterator++;
                }

                // Moves the last word of an overlong line to the front of the next line, repeating
                // until the line fits or has no space left. The first push inserts a new line, so
                // text that was already there is not joined to it. Later pushes add to that new
                // line. The new line is checked when the outer loop reaches it.
                while (measure.X > maxTextWidth && maxTextWidth > 0 && newLines[z].Contains(' '))
                {
                    // A trailing space makes the last entry empty, so an empty word is pushed and
                    // the loop runs again on the shortened line.
                    string tempByString = " ";
                    char[] tempBy = tempByString.ToCharArray();

                    string[] words = newLines[z].Split(tempBy);

                    if (!foundSpace && words.Length > 0)
                    {
                        newLines.Insert(z + 1, words.Last());
                        foundSpace = true;
                        // Counting the inserted line here keeps the index in step, because the
                        // line that now fits is not counted again.
                        inPercentXIterator++;
                    }
                    else if (words.Length > 0)
                    {
                        newLines[z + 1] = words.Last() + ' ' + newLines[z + 1];
                    }

                    newLines[z] = "";
                    if (words.Length > 0)
                    {
                        for (int i = 0; i < words.Length - 1; i++)
                        {
                            // Rebuilds the line from every word except the last; an empty first
                            // entry, left by a leading space, is dropped.
                            if (i > 0 || words[i].Length > 0)
                            {
                                if (newLines[z].Length > 0)
                                {
                                    newLines[z] += " ";
                                }
                                newLines[z] += words[i];
                            }
                        }
                    }

                    if (fontType == 1)
                    {
                        measure = controller.controllerGame.textSpriteFont.MeasureString(newLines[z] + appendDot);
                    }
                    else if (fontType == 2)
                    {
                        measure = controller.controllerGame.textSpriteFont2.MeasureString(newLines[z] + appendDot);
                    }
                    else if (fontType == 3)
                    {
                        measure = controller.controllerGame.textSpriteFont3.MeasureString(newLines[z] + appendDot);
                    }
                    else if (fontType == 4)
                    {
                        measure = controller.controllerGame.textSpriteFont4.MeasureString(newLines[z] + appendDot);
                    }
                    else
                    {
                        measure = controller.controllerGame.textSpriteFont5.MeasureString(newLines[z] + appendDot);
                    }
                    measure.X = measure.X * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                    measure.X = (int)((float)measure.X * modifiedFontSize);
                }
            }

            lineIndents.Clear();
            for (int z = 0; z < newLines.Count; z++)
            {
                int indentIter = 0;
                if (inPercentX.Count > z)
                {
                    indentIter = z;
                }
                else
                {
                    indentIter = inPercentX.Count - 1;
                }
                lineIndents.Add(new Vector3(inPercentX[indentIter].X, inPercentX[indentIter].Y, inPercentX[indentIter].Z));
            }

            // Joins the lines with line breaks and no trailing break, replacing objectText with
            // the wrapped form.
            objectText = "";

            for (int i = 0; i < newLines.Count; i++)
            {
                objectText += newLines[i];
                if (i != newLines.Count - 1)
                {
                    objectText += '\n';
                }
            }
        }

        /// <summary>
        /// Re-derives layout after a change in screen size, taking the new size from
        /// controllerGame.mainInterface. It then reformats the text if autoFormat is set and
        /// recurses into every child. Formatting runs after the pixel update because FormatText
        /// measures against pixelDimensions.X and the new screen ratio.
        /// </summary>
        public void ResizeInterfaceObject()
        {
            screenWidth = controller.controllerGame.mainInterface.screenWidth;
            screenHeight = controller.controllerGame.mainInterface.screenHeight;

            pixelDimensions = GetParentPercentDimensions();
            // The pixel size is the parent chain's percent product times the root screen size, so
            // this node's own screenWidth does not affect it.
            pixelDimensions = GetParentPixelDimensions();
            pixelOffset = GetParentPixelOffset();

            upperLeft.X = pixelOffset.X;
            upperLeft.Y = pixelOffset.Y;

            lowerRight.X = pixelOffset.X + pixelDimensions.X;
            lowerRight.Y = pixelOffset.Y + pixelDimensions.Y;

            if (autoFormat)
            {
                // Starts from the saved raw text, when there is one, so breaks and hyphens from
                // the previous width are discarded.
                if (originalText != null)
                {
                    objectText = originalText;
                }
                FormatText(formatInPercentX);
            }

            // Each child reads the new screen size itself, so one call on the root resizes the
            // whole subtree.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].ResizeInterfaceObject();
            }
        }

        /// <summary>
        /// Appends one overlay sprite, hidden until something sets its visible flag. The file is
        /// resolved like Init's: either a shared entry by name, whose texture stays in the shared
        /// list with only its size copied, or a texture loaded for this sprite. Init must run
        /// first, for interfaceSprites and Graphics_Device, and each call adds another sprite
        /// rather than replacing one.
        /// </summary>
        public virtual void InitButton(string filename, ContentManager content)
        {
            string textureFile = "T\\IT\\" + filename;
            // The last matching entry becomes buttonTextureID.
            for (int i = 0; i < controller.controllerGame.textureData.Count; i++)
            {
                if (filename == controller.controllerGame.textureData[i].name)
                {
                    buttonUsingSharedTexture = true;
                    buttonTextureID = i;
                }
            }

            if (!buttonUsingSharedTexture)
            {
                InterfaceSprite tempSprite = new InterfaceSprite();

                tempSprite.visible = false;
                tempSprite.filename = filename;
                tempSprite.texture = content.Load<Texture2D>(textureFile);
                tempSprite.sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                tempSprite.textureWidth = tempSprite.texture.Width;
                tempSprite.textureHeight = tempSprite.texture.Height;

                interfaceSprites.Add(tempSprite);
            }
            else
            {
                // The sprite keeps a null texture. Draw then takes the texture from textureData at
                // buttonTextureID but still uses this sprite's own SpriteBatch.
                InterfaceSprite tempSprite = new InterfaceSprite();

                tempSprite.visible = false;
                tempSprite.filename = filename;
                tempSprite.texture = null;
                tempSprite.sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                tempSprite.textureWidth = controller.controllerGame.textureData[buttonTextureID].texture.Width;
                tempSprite.textureHeight = controller.controllerGame.textureData[buttonTextureID].texture.Height;

                interfaceSprites.Add(tempSprite);
            }
        }

        /// <summary>
        /// Places the node directly in screen fractions, bypassing the parent chain. pixelOffset
        /// becomes screen size times position, and backgroundPosition takes that fraction further
        /// scaled by screen size over texture size.
        /// </summary>
        private void SetPosition(Vector3 position)
        {
            backgroundPosition.X = ((screenWidth / baseWidth) * position.X) * screenWidth;
            backgroundPosition.Y = ((screenHeight / baseHeight) * position.Y) * screenHeight;

            backgroundPosition.Z = position.Z;

            pixelOffset.X = screenWidth * position.X;
            pixelOffset.Y = screenHeight * position.Y;
        }

        /// <summary>
        /// Sizes the node in screen fractions, ignoring the parent. pixelDimensions becomes screen
        /// size times scale, and backgroundScale becomes screen size over texture size, times
        /// scale.
        /// </summary>
        private void SetScale(Vector3 scale)
        {
            backgroundScale.X = (screenWidth / baseWidth) * scale.X;
            backgroundScale.Y = (screenHeight / baseHeight) * scale.Y;
            backgroundScale.Z = scale.Z;

            pixelDimensions.X = screenWidth * scale.X;
            pixelDimensions.Y = screenHeight * scale.Y;
        }

        private void SetScreenHeight(int height)
        {
            screenHeight = height;
        }

        private void SetScreenWidth(int width)
        {
            screenWidth = width;
        }

        /// <summary>
        /// Walks the parent links up to the root and returns the root's screenWidth and
        /// screenHeight, so every node lays out against the root's screen size.
        /// </summary>
        private Vector2 GetRootScreenSize()
        {
            if (parent != null)
            {
                return parent.GetRootScreenSize();
            }
            else
            {
                Vector2 tempResults = Vector2.Zero;
                tempResults.X = screenWidth;
                tempResults.Y = screenHeight;

                return tempResults;
            }
        }

        /// <summary>
        /// Returns this node's top-left in screen pixels: the parent's offset plus this node's
        /// percentOffset times the parent's pixel size, recursing up to the root, where it is
        /// percentOffset times the screen size. For example, a root at 0.1 of 1920x1080 with size
        /// 0.5 sits at (192, 108) and is 960x540, so a child at (0.5, 0.5) starts at (192 + 480,
        /// 108 + 270) = (672, 378).
        /// </summary>
        public Vector2 GetParentPixelOffset()
        {
            if (parent != null)
            {
                Vector2 thisParentOffset = parent.GetParentPixelOffset();
                Vector2 thisParentDimensions = parent.GetParentPixelDimensions();
                thisParentOffset.X += percentOffset.X * thisParentDimensions.X;
                thisParentOffset.Y += percentOffset.Y * thisParentDimensions.Y;
                return thisParentOffset;
            }
            else
            {
                Vector2 tempResults = Vector2.Zero;
                tempResults.X = percentOffset.X * screenWidth;
                tempResults.Y = percentOffset.Y * screenHeight;
                return tempResults;
            }
        }

        /// <summary>
        /// Pixel size is the product of percent sizes from the root down to this node, times the
        /// root's screen size. A 0.5 child of a 0.5 root on a 1920 screen is 0.25 * 1920 = 480
        /// pixels wide.
        /// </summary>
        public Vector2 GetParentPixelDimensions()
        {
            Vector2 percentDims = GetParentPercentDimensions();
            Vector2 rootRes = GetRootScreenSize();

            Vector2 tempResults = Vector2.Zero;
            tempResults.X = percentDims.X * rootRes.X;
            tempResults.Y = percentDims.Y * rootRes.Y;
            return tempResults;
        }

        /// <summary>
        /// Multiplies percent sizes along the parent chain, so the result is this node's size as a
        /// fraction of the whole screen.
        /// </summary>
        private Vector2 GetParentPercentDimensions()
        {
            if (parent != null)
            {
                Vector2 tempDim = parent.GetParentPercentDimensions();
                tempDim.X *= percentDimensions.X;
                tempDim.Y *= percentDimensions.Y;
                return tempDim;
            }
            else
            {
                return percentDimensions;
            }
        }

        private void SetOffset(Vector2 parentOffset)
        {
            pixelOffset.X = parentOffset.X;
            pixelOffset.Y = parentOffset.Y;
        }

        private void SetDimensions(Vector2 parentDimensions)
        {
            pixelDimensions.X = parentDimensions.X;
            pixelDimensions.Y = parentDimensions.Y;
        }

        /// <summary>
        /// Reports whether Draw reached this node since the last SetupDrawnVisibility; Update
        /// stores the answer in isVisible.
        /// </summary>
        public bool checkIfVisible()
        {
            return isDrawn;
        }

        /// <summary>
        /// Works out which vertical band of this node shows inside parentScrollPanel and returns it
        /// as (start fraction, visible height fraction), which Update stores in sourceRectangleY
        /// and sourceRectangleHeight. parentScrollPanel must be set. When the panel itself sits in
        /// another scroll panel, GetSourceRectangleDimensionsR narrows the band further up the
        /// chain.
        /// </summary>
        public Vector2 GetSourceRectangleDimensions()
        {
            Vector2 sourceRectangle = new Vector2(0, 1);
            float upperLimitY = 0;
            float lowerLimitY = 1;
            // Distance of this node's top below the panel's top; a negative value means the top is
            // scrolled out.
            float offsetY = pixelOffset.Y - parentScrollPanel.pixelOffset.Y;

            // Top clipped: the hidden fraction is (1 - offsetY) / height, one pixel more than the
            // overhang. A node 20 pixels above the panel and 100 tall gives start 0.21 and visible
            // height 0.79. The two cases exclude each other, so a clipped top skips the bottom
            // test.
            if (offsetY < 0)
            {
                float sw = ((offsetY - 1) / (pixelDimensions.Y));
                sw = -sw;
                upperLimitY = sw;
                lowerLimitY = 1 - sw;
            }
            else if ((offsetY + pixelDimensions.Y / scrollLineModifier) > parentScrollPanel.pixelDimensions.Y - pixelDimensions.Y / scrollLineModifier * (scrollLineModifier - 1))
            {
                // Bottom clipped: the scrollLineModifier terms add up to the full height, so the
                // test is offsetY + height > panel height and the hidden fraction is (offsetY + 1
                // + height - panel height) / height. A 100-tall node at offset 250 in a 300-tall
                // panel hides 0.51 and shows 0.49.
                float sh = (((offsetY + 1) + pixelDimensions.Y / scrollLineModifier + pixelDimensions.Y / scrollLineModifier * (scrollLineModifier - 1)) - parentScrollPanel.pixelDimensions.Y) / (pixelDimensions.Y);
                lowerLimitY = 1 - sh;
            }

            // An enclosing panel that is itself scrolled clips further; that panel computes
            // against its own parent panel, using this node's pixel rectangle.
            if (parentScrollPanel.hasParentScrollPanel)
            {
                sourceRectangle.X = upperLimitY;
                sourceRectangle.Y = lowerLimitY;
                Vector2 sourceRectangle2 = parentScrollPanel.GetSourceRectangleDimensionsR(sourceRectangle, pixelOffset, pixelDimensions);
                sourceRectangle.X = sourceRectangle2.X;
                sourceRectangle.Y = sourceRectangle2.Y;
                return sourceRectangle;
            }
            else
            {
                sourceRectangle.X = upperLimitY;
                sourceRectangle.Y = lowerLimitY;
                return sourceRectangle;
            }
        }

        /// <summary>
        /// Called on a scroll panel with a descendant's band and pixel rectangle. It computes how
        /// much of that rectangle shows inside this panel's own parent panel, keeps the later start
        /// and the smaller height of the two bands, and repeats upward while panels are nested. The
        /// result is the tightest band across all enclosing panels.
        /// </summary>
        public Vector2 GetSourceRectangleDimensionsR(Vector2 inRectangle, Vector2 inPixelOffset, Vector2 inPixelDimensions)
        {
            Vector2 sourceRectangle = new Vector2(0, 1);
            float upperLimitY = 0;
            float lowerLimitY = 1;
            float offsetY = inPixelOffset.Y - parentScrollPanel.pixelOffset.Y;

            if (offsetY < 0)
            {
                float sw = ((offsetY - 1) / (inPixelDimensions.Y));
                sw = -sw;
                upperLimitY = sw;
                lowerLimitY = 1 - sw;
            }
            else if ((offsetY + inPixelDimensions.Y / scrollLineModifier) > parentScrollPanel.pixelDimensions.Y - inPixelDimensions.Y / scrollLineModifier * (scrollLineModifier - 1))
            {
                float sh = (((offsetY + 1) + inPixelDimensions.Y / scrollLineModifier + inPixelDimensions.Y / scrollLineModifier * (scrollLineModifier - 1)) - parentScrollPanel.pixelDimensions.Y) / (inPixelDimensions.Y);
                lowerLimitY = 1 - sh;
            }

            // Intersects the bands: the smaller visible height and the later start win, so an
            // outer panel can only hide more.
            if (lowerLimitY < inRectangle.Y)
            {
                inRectangle.Y = lowerLimitY;
            }
            if (inRectangle.X < upperLimitY)
            {
                inRectangle.X = upperLimitY;
            }

            if (parentScrollPanel.hasParentScrollPanel)
            {
                inRectangle = parentScrollPanel.GetSourceRectangleDimensionsR(inRectangle, inPixelOffset, inPixelDimensions);
            }
            sourceRectangle.X = inRectangle.X;
            sourceRectangle.Y = inRectangle.Y;
            return sourceRectangle;
        }

        /// <summary>
        /// The base version passes the indent through unchanged; being virtual, it can be
        /// overridden.
        /// </summary>
        public virtual float GetParentIndents(float inIndent)
        {
            return inIndent;
        }

        /// <summary>
        /// Per-frame logic for this node and, recursively, its children, with the mouse position
        /// and button states passed down unchanged. Layout and scroll clipping run only while
        /// visible, and hover panels are hidden when not visible. Interact, pressed-state tracking
        /// and child updates run in both cases. Children update after this node has set its
        /// inherited flags, pressed state and layout, so they read this frame's values.
        /// </summary>
        public virtual void Update(double mX, double mY, bool mL, bool mR)
        {
            buttonIsHighlighted = false;
            if (visible)
            {
                // Pushes the scissor opt-out down one level; each child pushes it further in its
                // own Update, later in this same call.
                if (!useScissorsInherited)
                {
                    for (int i = 0; i < interfaceObjects.Count; i++)
                    {
                        interfaceObjects[i].useScissorsInherited = false;
                    }
                }

                if (passOnAllowsRightClickThrough)
                {
                    for (int i = 0; i < interfaceObjects.Count; i++)
                    {
                        interfaceObjects[i].allowsRightClickThrough = allowsRightClickThrough;
                        interfaceObjects[i].passOnAllowsRightClickThrough = true;
                    }
                }

                // When the parent's vertical percent offset differs from its recorded value, this
                // node re-derives its pixel rectangle and flags its children; the hit box is left
                // to the posNeedsUpdate step.
                if (parent != null)
                {
                    if (parent.lastPercentOffset.Y != parent.percentOffset.Y)
                    {
                        pixelDimensions = GetParentPixelDimensions();
                        pixelOffset = GetParentPixelOffset();
                        for (int i = 0; i < interfaceObjects.Count; i++)
                        {
                            interfaceObjects[i].posNeedsUpdate = true;
                        }
                    }
                }
                
                // Full layout refresh: recomputes pixels and applies fixYtoX, recomputes each
                // child's pixels at once and flags it for its own refresh, and moves the hit box.
                // Only this step, Init and ResizeInterfaceObject update upperLeft and lowerRight.
                if (posNeedsUpdate)
                {
                    pixelDimensions = GetParentPixelDimensions();
                    pixelOffset = GetParentPixelOffset();

                    // The width fraction is scaled by the target ratio over the current ratio,
                    // then capped by maxPercentDimensions.X, and the pixel size is taken again.
                    // The change to percentDimensions is permanent, so each refresh works from the
                    // last result.
                    if (fixYtoX)
                    {
                        float ratioToUse = pixelDimensions.X / pixelDimensions.Y;
                        percentDimensions.X *= fixedYtoXRatio / ratioToUse;
                        if (percentDimensions.X > maxPercentDimensions.X)
                        {
                            percentDimensions.X = maxPercentDimensions.X;
                        }
                        posNeedsUpdate = true;
                        pixelDimensions = GetParentPixelDimensions();
                    }

                    // Children get fresh pixels now, before their own Update, so anything that
                    // reads them this frame sees the new layout.
                    for (int i = 0; i < interfaceObjects.Count; i++)
                    {
                        interfaceObjects[i].posNeedsUpdate = true;
                        interfaceObjects[i].pixelDimensions = interfaceObjects[i].GetParentPixelDimensions();

                        interfaceObjects[i].pixelOffset = interfaceObjects[i].GetParentPixelOffset();
                    }
                    
                    upperLeft.X = pixelOffset.X;
                    upperLeft.Y = pixelOffset.Y;

                    lowerRight.X = pixelOffset.X + pixelDimensions.X;
                    lowerRight.Y = pixelOffset.Y + pixelDimensions.Y;
                    
                    posNeedsUpdate = false;
                }

                if (hasParentScrollPanel)
                {
                    // X is the start fraction and Y the visible height fraction, not the bottom
                    // edge; without a scroll panel the whole texture height is shown.
                    Vector2 tempRectangle = GetSourceRectangleDimensions();
                    sourceRectangleY = tempRectangle.X;
                    sourceRectangleHeight = tempRectangle.Y;
                }
                else
                {
                    sourceRectangleY = 0;
                    sourceRectangleHeight = 1;
                }

                if (interfaceSprites.Count > 0)
                {
                    if (interfaceSprites.Last<InterfaceSprite>().visible)
                    {
                        buttonIsHighlighted = true;
                    }
                }
            }
            // This only hides hover panels and their direct children; nothing in this method shows
            // them.
            if (mouseOverInfo != null)
            {
                if (!visible)
                {
                    mouseOverInfo.visible = false;
                    for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo.interfaceObjects[i].visible = false;
                    }
                }
            }

            if (mouseOverInfo2 != null)
            {
                if (!visible)
                {
                    mouseOverInfo2.visible = false;
                    for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo2.interfaceObjects[i].visible = false;
                    }
                }
            }

            // The comparisons are strict, so a cursor exactly on the panel's edge counts as out of
            // range.
            if (hasParentScrollPanel)
            {
                if (mX > parentScrollPanel.pixelOffset.X && mX < parentScrollPanel.pixelOffset.X + parentScrollPanel.pixelDimensions.X && mY > parentScrollPanel.pixelOffset.Y && mY < parentScrollPanel.pixelOffset.Y + parentScrollPanel.pixelDimensions.Y)
                {
                    scrollPanelMouseOutOfRange = false;
                }
                else
                {
                    scrollPanelMouseOutOfRange = true;
                }
            }
            else
            {
                scrollPanelMouseOutOfRange = false;
            }

            // Interact runs before the sprite scan, so any sprite visibility it changes this frame
            // is what buttonDownSpriteVisible records.
            Interact(mX, mY, mL, mR);

            buttonDownSpriteVisible = false;
            for (int i = 0; i < interfaceSprites.Count; i++)
            {
                if (interfaceSprites[i].visible)
                {
                    buttonDownSpriteVisible = true;
                }
            }

            // Children update even when this node is not visible, because the visible check does
            // not enclose this loop.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].Update(mX, mY, mL, mR);
            }

            if (inheritButtonState)
            {
                if (parent != null)
                {
                    if (parent.buttonDownSpriteVisible)
                    {
                        buttonDownSpriteVisible = true;
                    }
                }
            }
            // isVisible takes isDrawn from the last Draw pass, so Interact in the next frame knows
            // whether this node was on screen.
            isVisible = checkIfVisible();
        }

        /// <summary>
        /// Marks the game as having the mouse over the interface when the cursor is strictly inside
        /// the hit box and the node was drawn. The click-through flags suppress the left or right
        /// flag, and the node named "minimap" also registers itself as the game's minimap. This
        /// method only ever sets these game flags to true.
        /// </summary>
        public virtual void Interact(double mX, double mY, bool mL, bool mR)
        {
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                if (!allowsClickThrough)
                {
                    controller.controllerGame.mouseOverInterface = true;
                }
                if (!allowsRightClickThrough)
                {
                    controller.controllerGame.mouseOverInterfaceRight = true;
                }
                if (name == "minimap")
                {
                    controller.controllerGame.mouseOverMiniMap = true;
                    controller.controllerGame.gameMiniMap = this;
                }
            }
        }

        /// <summary>
        /// Sets visible on every descendant, at any depth, whose name equals itemName. The node it
        /// is called on is not checked, and the search continues below a match.
        /// </summary>
        public void setVisible(bool vis, string itemName)
        {
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == itemName)
                {
                    interfaceObjects[i].visible = vis;
                }
                interfaceObjects[i].setVisible(vis, itemName);
            }
        }

        /// <summary>
        /// The base version draws nothing itself and only forwards the call to every child, visible
        /// or not, so an override anywhere in the tree is reached.
        /// </summary>
        public virtual void DrawMiniMap(EmpyreanFrontier.Game1 game, int mW, int mH)
        {
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].DrawMiniMap(game, mW, mH);
            }
        }

        /// <summary>
        /// Same forwarding as DrawMiniMap, for the units panel.
        /// </summary>
        public virtual void DrawUnitsPanel(EmpyreanFrontier.Game1 game, int mW, int mH)
        {
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].DrawUnitsPanel(game, mW, mH);
            }
        }

        /// <summary>
        /// Clears isDrawn on this node and its whole subtree; running it before a Draw pass makes
        /// isDrawn mean drawn in that pass.
        /// </summary>
        public void SetupDrawnVisibility()
        {
            isDrawn = false;

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].SetupDrawnVisibility();
            }
        }

        /// <summary>
        /// Renders this node for the current pass: background, borders, visible overlay sprites,
        /// visible children, and then its text and cursor on top. Only nodes that match the pass
        /// type draw themselves, and a non-matching node still forwards to its visible children.
        /// When a device reset has disposed a SpriteBatch, the texture is reloaded instead of being
        /// drawn that frame.
        /// </summary>
        public virtual void Draw()
        {
            // Operator precedence groups this as (back pass and front node) or (front pass and
            // back node), that is, the pass does not match this node.
            if (controller.drawingBackObjects && !isBackObject || !controller.drawingBackObjects && isBackObject)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible)
                    {
                        interfaceObjects[i].Draw();
                    }
                }

            }
            else
            {
                // scale times baseWidth and baseHeight gives back pixelDimensions, so the
                // destination sizes below are in screen pixels.
                Vector3 scale;
                scale.X = pixelDimensions.X / baseWidth;
                scale.Y = pixelDimensions.Y / baseHeight;
                scale.Z = 1;

                Vector3 position;

                position.X = pixelOffset.X;
                position.Y = pixelOffset.Y;
                position.Z = 1f;

                // dynamicScale.Y in thousandths: the rectangle is moved down by the rest of the
                // height and shortened to this share.
                int shadeAmount = (int)(dynamicScale.Y * 1000.0f);

                rectangle = new Rectangle(0, 0, 0, 0);
                rectangle.X = (int)position.X;
                // Adds the scroll clip: the band starts sourceRectangleY of the height down and is
                // sourceRectangleHeight tall. With height 100, start 0.21 and band 0.79, the
                // rectangle begins 21 pixels down and is 79 tall, and a 64-pixel texture is
                // sampled from row 13 for 50 rows.
                rectangle.Y = (int)(position.Y + (scale.Y * baseHeight * (((1000 - shadeAmount) / 1000.0))) + pixelDimensions.Y * sourceRectangleY);
                rectangle.Width = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X);
                rectangle.Height = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0));

                // The same rectangle without the scroll clip. Text is placed from it, so lines
                // keep their positions while the node scrolls and the scissor does the clipping.
                Rectangle shadowRectangle;
                shadowRectangle = new Rectangle(0, 0, 0, 0);
                shadowRectangle.X = (int)position.X;
                shadowRectangle.Y = (int)(position.Y + (scale.Y * baseHeight * (((1000 - shadeAmount) / 1000.0))));
                shadowRectangle.Width = (int)(scale.X * baseWidth * dynamicScale.X);
                shadowRectangle.Height = (int)(scale.Y * baseHeight * (shadeAmount / 1000.0));

                sourceRectangle.X = (int)(baseWidth * sourceRectangleX);
                sourceRectangle.Y = (int)(baseHeight * sourceRectangleY);
                sourceRectangle.Width = (int)(baseWidth * sourceRectangleWidth);
                sourceRectangle.Height = (int)(baseHeight * sourceRectangleHeight);

                // A node with no sprites of its own gets the pressed colors only through
                // inheritButtonState, because its own sprite scan finds nothing.
                Color drawColor = objectColor * alpha;
                if (interfaceSprites.Count == 0 && inheritButtonState && buttonDownSpriteVisible)
                {
                    if (hasSeparateDownAlpha == true)
                    {
                        drawColor = objectColor * downAlpha;
                    }
                    if (hasSeparateDownColor == true)
                    {
                        drawColor = buttonObjectColor;

                        if (hasSeparateDownAlpha == true)
                        {
                            drawColor = buttonObjectColor * downAlpha;
                        }
                    }
                    // Text visibility follows the pressed state here as well, overwriting hasText.
                    if (hasSeparateDownTextVisibility)
                    {
                        hasText = downTextVisibility;
                    }
                }
                else
                {
                    if (hasSeparateDownTextVisibility)
                    {
                        hasText = upTextVisibility;
                    }
                }

                float flashAmount;
                // The phase reflects at both ends: with period 1, reaching 1.1 turns around at
                // 0.9, and going below 0 mirrors back to the positive side. All four channels are
                // scaled by currentFlash / flashPeriod, so alpha fades too. While the window is
                // inactive the phase holds and no flash scaling is applied.
                if (flashing && controller.controllerGame.isActiveWindow)
                {
                    currentFlash += (float)(controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f) * flashDirection;
                    if (currentFlash > flashPeriod)
                    {
                        flashDirection = -1f;
                        flashAmount = currentFlash - flashPeriod;
                        currentFlash = flashPeriod - flashAmount;
                    }
                    if (currentFlash < 0)
                    {
                        flashDirection = 1f;
                        currentFlash *= -1;
                    }
                    drawColor = new Color((int)(drawColor.R * (currentFlash / flashPeriod)), (int)(drawColor.G * (currentFlash / flashPeriod)), (int)(drawColor.B * (currentFlash / flashPeriod)), (int)(drawColor.A * (currentFlash / flashPeriod)));
                }

                // Marks the node as on screen for the next Update and for Interact.
                isVisible = true;
                isDrawn = true;

                // Own texture: it is drawn if its SpriteBatch is alive. Otherwise it is rebuilt
                // from the file name, preferring a shared entry, and the draw is skipped for this
                // frame.
                if (usingSharedTexture == false)
                {
                    if (backgroundSprite.IsDisposed == false)
                    {
                        if (effectType == "desaturate")
                        {
                            backgroundSprite.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            backgroundSprite.Begin();
                        }
                        // Rotation is applied about the rectangle's top-left corner, since the
                        // origin is zero.
                        backgroundSprite.Draw(backgroundTexture, rectangle, sourceRectangle, drawColor, rotation, new Vector2(0, 0), SpriteEffects.None, 0);
                        backgroundSprite.End();
                    }
                    else
                    {
                        // Reloading into a matching shared entry also switches this node to shared
                        // drawing from the next frame.
                        string textureFile = "T\\IT\\" + textureFileName;
                        for (int i = 0; i < controller.controllerGame.textureData.Count; i++)
                        {
                            if (textureFileName == controller.controllerGame.textureData[i].name)
                            {
                                usingSharedTexture = true;
                                textureID = i;
                                controller.controllerGame.textureData[textureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                controller.controllerGame.textureData[textureID].sprite = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                            }
                        }
                        if (!usingSharedTexture)
                        {
                            backgroundTexture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                            backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                            baseWidth = backgroundTexture.Width;
                            baseHeight = backgroundTexture.Height;
                        }
                        else
                        {
                            baseWidth = controller.controllerGame.textureData[textureID].texture.Width;
                            baseHeight = controller.controllerGame.textureData[textureID].texture.Height;
                        }
                    }
                }
                else if (textureID < controller.controllerGame.textureData.Count && controller.controllerGame.textureData[textureID].sprite != null)
                {
                    // Shared texture: drawn only when the entry is in range and has a batch; when
                    // that batch's device is disposed, the texture is reloaded into the entry
                    // instead.
                    if (controller.controllerGame.textureData[textureID].sprite.GraphicsDevice.IsDisposed == false)
                    {
                        try
                        {
                            if (effectType == "desaturate")
                            {
                                controller.controllerGame.textureData[textureID].sprite.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textureData[textureID].sprite.Begin();
                            }
                            controller.controllerGame.textureData[textureID].sprite.Draw(controller.controllerGame.textureData[textureID].texture, rectangle, sourceRectangle, drawColor, rotation, new Vector2(0, 0), SpriteEffects.None, 0);
                            controller.controllerGame.textureData[textureID].sprite.End();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else
                    {
                        string textureFile = "T\\IT\\" + textureFileName;
                        for (int i = 0; i < controller.controllerGame.textureData.Count; i++)
                        {
                            if (textureFileName == controller.controllerGame.textureData[i].name)
                            {
                                usingSharedTexture = true;
                                textureID = i;
                                controller.controllerGame.textureData[textureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                controller.controllerGame.textureData[textureID].sprite = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                            }
                        }
                        if (!usingSharedTexture)
                        {
                            controller.controllerGame.textureData[textureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                            backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
                            baseWidth = backgroundTexture.Width;
                            baseHeight = backgroundTexture.Height;
                        }
                        else
                        {
                            baseWidth = controller.controllerGame.textureData[textureID].texture.Width;
                            baseHeight = controller.controllerGame.textureData[textureID].texture.Height;
                        }
                    }
                }

                // Each border piece starts from the clipped background rectangle and is then cut
                // down by its list index.
                if (usesBorders)
                {
                    for (int i = 0; i < borderData.Count; i++)
                    {
                        borderData[i].rectangle = new Rectangle(0, 0, 0, 0);
                        borderData[i].rectangle.X = (int)position.X;
                        borderData[i].rectangle.Y = (int)(position.Y + (scale.Y * baseHeight * (((1000 - shadeAmount) / 1000.0))) + pixelDimensions.Y * sourceRectangleY);
                        borderData[i].rectangle.Width = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X);
                        borderData[i].rectangle.Height = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0));

                        int widthToDraw = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X);
                        int heightToDraw = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0));
                        // Pixel thickness comes from the screen width and is converted to
                        // fractions of the drawn width and height; these writes change borderWidth
                        // and borderHeight for later frames too.
                        if (usesAutomaticBorders)
                        {
                            float pixelsize = (int)((float)screenWidth * borderPercentOfSW);
                            if (widthToDraw != 0)
                            {
                                borderWidth = pixelsize / widthToDraw;
                            }
                            if (heightToDraw != 0)
                            {
                                borderHeight = pixelsize / heightToDraw;
                            }
                        }

                        // bw and bh are the edge thicknesses and iw and ih the inner spans, each
                        // truncated to whole pixels.
                        int bw = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X * borderWidth);
                        int bh = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0) * borderHeight);
                        int iw = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X * (1f - borderWidth * 2));
                        int ih = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0) * (1f - borderHeight * 2));

                        // Truncation can leave the parts one or two pixels short of, or over, the
                        // total. An error of 1 goes to the inner span, and an error of 2 adds to
                        // each edge. For example, width 101 with borderWidth 0.04 gives bw 4 and
                        // iw 92, a total of 100, so iw becomes 93. Errors beyond two pixels stay
                        // as they are.
                        if (iw + bw * 2 != widthToDraw)
                        {
                            int sizeError = widthToDraw - (iw + bw * 2);
                            if (sizeError == 1)
                            {
                                iw += 1;
                            }
                            else if (sizeError == 2)
                            {
                                bw += 1;
                            }
                            else if (sizeError == -1)
                            {
                                iw -= 1;
                            }
                            else if (sizeError == -2)
                            {
                                bw -= 1;
                            }
                        }

                        // Same correction for the height.
                        if (ih + bh * 2 != heightToDraw)
                        {
                            int sizeError = heightToDraw - (ih + bh * 2);
                            if (sizeError == 1)
                            {
                                ih += 1;
                            }
                            else if (sizeError == 2)
                            {
                                bh += 1;
                            }
                            else if (sizeError == -1)
                            {
                                ih -= 1;
                            }
                            else if (sizeError == -2)
                            {
                                bh -= 1;
                            }
                        }

                        // Offsets are relative to the rectangle's top-left. Edges start past a
                        // corner, the far edge and corners sit at inner span plus one edge, and
                        // each corner is bw by bh.
                        if (i == 0) //Top
                        {
                            borderData[i].rectangle.X += bw;
                            borderData[i].rectangle.Y += 0;
                            borderData[i].rectangle.Width = iw;
                            borderData[i].rectangle.Height = bh;
                        }
                        else if (i == 1) //Bottom
                        {
                            borderData[i].rectangle.X += bw;
                            borderData[i].rectangle.Y += ih + bh;
                            borderData[i].rectangle.Width = iw;
                            borderData[i].rectangle.Height = bh;
                        }
                        else if (i == 2) //Left
                        {
                            borderData[i].rectangle.X += 0;
                            borderData[i].rectangle.Y += bh;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = ih;
                        }
                        else if (i == 3) //Right
                        {
                            borderData[i].rectangle.X += iw + bw;
                            borderData[i].rectangle.Y += bh;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = ih;
                        }
                        else if (i == 4) //TopLeft
                        {
                            borderData[i].rectangle.X += 0;
                            borderData[i].rectangle.Y += 0;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = bh;
                        }
                        else if (i == 5) //TopRight
                        {
                            borderData[i].rectangle.X += iw + bw;
                            borderData[i].rectangle.Y += 0;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = bh;
                        }
                        else if (i == 6) //BottomLeft
                        {
                            borderData[i].rectangle.X += 0;
                            borderData[i].rectangle.Y += ih + bh;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = bh;
                        }
                        else if (i == 7) //BottomRight
                        {
                            borderData[i].rectangle.X += iw + bw;
                            borderData[i].rectangle.Y += ih + bh;
                            borderData[i].rectangle.Width = bw;
                            borderData[i].rectangle.Height = bh;
                        }

                        if (borderData[i].textureID < controller.controllerGame.textureData.Count && controller.controllerGame.textureData[borderData[i].textureID].sprite != null)
                        {
                            if (controller.controllerGame.textureData[borderData[i].textureID].sprite.GraphicsDevice.IsDisposed == false)
                            {
                                // The border source is a 32-by-32 region scaled by the same four
                                // fractions, so a scrolled border samples the same band as the
                                // background.
                                Rectangle borderSourceRectangle = new Rectangle(0, (int)((float)32.0f * sourceRectangleY), 32, (int)((float)32.0f * sourceRectangleHeight));

                                borderSourceRectangle.X = (int)((float)32.0f * sourceRectangleX);
                                borderSourceRectangle.Y = (int)((float)32.0f * sourceRectangleY);
                                borderSourceRectangle.Width = (int)((float)32.0f * sourceRectangleWidth);
                                borderSourceRectangle.Height = (int)((float)32.0f * sourceRectangleHeight);

                                try
                                {
                                    if (effectType == "desaturate")
                                    {
                                        controller.controllerGame.textureData[borderData[i].textureID].sprite.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                                    }
                                    else
                                    {
                                        controller.controllerGame.textureData[borderData[i].textureID].sprite.Begin();
                                    }
                                    // drawColor is reassigned, not copied, so a border color also
                                    // replaces the tint that the overlay sprites start from below.
                                    if (hasBorderColor)
                                    {
                                        drawColor = borderColor;
                                    }
                                    controller.controllerGame.textureData[borderData[i].textureID].sprite.Draw(controller.controllerGame.textureData[borderData[i].textureID].texture, borderData[i].rectangle, borderSourceRectangle, drawColor, rotation, new Vector2(0, 0), SpriteEffects.None, 0);
                                    controller.controllerGame.textureData[borderData[i].textureID].sprite.End();
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                            else
                            {
                                // Disposed device: the piece's texture is reloaded into its shared
                                // entry, and the piece is not drawn this frame.
                                string textureFile = "T\\IT\\" + borderData[i].filename;
                                bool borderUsingSharedTexture = false;
                                for (int i2 = 0; i2 < controller.controllerGame.textureData.Count; i2++)
                                {
                                    if (borderData[i].filename == controller.controllerGame.textureData[i2].name)
                                    {
                                        borderUsingSharedTexture = true;
                                        borderData[i].textureID = i2;
                                        controller.controllerGame.textureData[borderData[i].textureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                        controller.controllerGame.textureData[borderData[i].textureID].sprite = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                                    }
                                }
                                if (!borderUsingSharedTexture)
                                {
                                    controller.controllerGame.textureData[borderData[i].textureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                    backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
                                }
                            }
                        }
                    }
                }

                // Only visible sprites are drawn, in list order, each over the full rectangle with
                // the source fractions applied to its own texture size.
                for (int i = 0; i < interfaceSprites.Count; i++)
                {
                    if (interfaceSprites[i].visible)
                    {
                        scale.X = pixelDimensions.X / baseWidth;
                        scale.Y = pixelDimensions.Y / baseHeight;
                        scale.Z = 1;

                        position.X = pixelOffset.X;
                        position.Y = pixelOffset.Y;
                        position.Z = 1f;

                        rectangle.X = (int)position.X;
                        rectangle.Y = (int)(position.Y + (scale.Y * baseHeight * (((1000 - shadeAmount) / 1000.0))) + pixelDimensions.Y * sourceRectangleY);
                        rectangle.Width = (int)(scale.X * sourceRectangleWidth * baseWidth * dynamicScale.X);
                        rectangle.Height = (int)(scale.Y * sourceRectangleHeight * baseHeight * (shadeAmount / 1000.0));

                        shadowRectangle.X = (int)position.X;
                        shadowRectangle.Y = (int)(position.Y + (scale.Y * baseHeight * (((1000 - shadeAmount) / 1000.0))));
                        shadowRectangle.Width = (int)(scale.X * baseWidth * dynamicScale.X);
                        shadowRectangle.Height = (int)(scale.Y * baseHeight * (shadeAmount / 1000.0));

                        sourceRectangle.X = (int)(interfaceSprites[i].textureWidth * sourceRectangleX);
                        sourceRectangle.Y = (int)(interfaceSprites[i].textureHeight * sourceRectangleY);
                        sourceRectangle.Width = (int)(interfaceSprites[i].textureWidth * sourceRectangleWidth);
                        sourceRectangle.Height = (int)(interfaceSprites[i].textureHeight * sourceRectangleHeight);

                        // Later rules win: buttonSpriteAlpha replaces the alpha, a separate down
                        // alpha replaces that, and a separate down color replaces the color, with
                        // downAlpha still applied when both are set.
                        Color tempDrawColor = drawColor * alpha;
                        if (hasButtonDownSpriteAlpha)
                        {
                            tempDrawColor = drawColor * buttonSpriteAlpha;
                        }

                        if (hasSeparateDownAlpha == true)
                        {
                            tempDrawColor = drawColor * downAlpha;
                        }
                        if (hasSeparateDownColor == true)
                        {
                            tempDrawColor = buttonObjectColor;

                            if (hasSeparateDownAlpha == true)
                            {
                                tempDrawColor = buttonObjectColor * downAlpha;
                            }
                        }
                        // With several sprites, the last one processed sets hasText: visible ones
                        // set the down value and hidden ones the up value.
                        if (hasSeparateDownTextVisibility)
                        {
                            hasText = downTextVisibility;
                        }

                        // Draws with the sprite's own texture or the shared one. If the batch's
                        // device or the shared texture is disposed, the texture is reloaded and
                        // this sprite is skipped for the frame.
                        if (interfaceSprites[i].sprite.GraphicsDevice.IsDisposed == false)
                        {
                            if (!buttonUsingSharedTexture)
                            {
                                if (effectType == "desaturate")
                                {
                                    interfaceSprites[i].sprite.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                                }
                                else
                                {
                                    interfaceSprites[i].sprite.Begin();
                                }
                                interfaceSprites[i].sprite.Draw(interfaceSprites[i].texture, rectangle, sourceRectangle, tempDrawColor, rotation, new Vector2(0, 0), SpriteEffects.None, 0);
                                interfaceSprites[i].sprite.End();
                            }
                            else
                            {
                                // A disposed shared sprite texture is reloaded into the shared
                                // entry and the sprite gets a new batch; the sprite is not drawn
                                // this frame.
                                if (controller.controllerGame.textureData[buttonTextureID].texture.IsDisposed == false)
                                {
                                    if (effectType == "desaturate")
                                    {
                                        interfaceSprites[i].sprite.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                                    }
                                    else
                                    {
                                        interfaceSprites[i].sprite.Begin();
                                    }
                                    interfaceSprites[i].sprite.Draw(controller.controllerGame.textureData[buttonTextureID].texture, rectangle, sourceRectangle, tempDrawColor, rotation, new Vector2(0, 0), SpriteEffects.None, 0);
                                    interfaceSprites[i].sprite.End();
                                }
                                else
                                {
                                    string textureFile = "T\\IT\\" + interfaceSprites[i].filename;
                                    for (int i2 = 0; i2 < controller.controllerGame.textureData.Count; i2++)
                                    {
                                        if (interfaceSprites[i].filename == controller.controllerGame.textureData[i2].name)
                                        {
                                            buttonUsingSharedTexture = true;
                                            buttonTextureID = i2;
                                            controller.controllerGame.textureData[buttonTextureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                            controller.controllerGame.textureData[buttonTextureID].sprite = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                                        }
                                    }
                                    if (!buttonUsingSharedTexture)
                                    {
                                        interfaceSprites[i].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                        interfaceSprites[i].sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                                        interfaceSprites[i].textureWidth = interfaceSprites[i].texture.Width;
                                        interfaceSprites[i].textureHeight = interfaceSprites[i].texture.Height;
                                    }
                                    else
                                    {
                                        interfaceSprites[i].sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
                                        interfaceSprites[i].textureWidth = controller.controllerGame.textureData[buttonTextureID].texture.Width;
                                        interfaceSprites[i].textureHeight = controller.controllerGame.textureData[buttonTextureID].texture.Height;
                                    }
                                }
                            }
                        }
                        else
                        {
                            string textureFile = "T\\IT\\" + interfaceSprites[i].filename;
                            for (int i2 = 0; i2 < controller.controllerGame.textureData.Count; i2++)
                            {
                                if (interfaceSprites[i].filename == controller.controllerGame.textureData[i2].name)
                                {
                                    buttonUsingSharedTexture = true;
                                    buttonTextureID = i2;
                                    controller.controllerGame.textureData[buttonTextureID].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                    controller.controllerGame.textureData[buttonTextureID].sprite = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                                }
                            }
                            if (!buttonUsingSharedTexture)
                            {
                                interfaceSprites[i].texture = controller.controllerGame.Content.Load<Texture2D>(textureFile);
                                interfaceSprites[i].sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);

                                interfaceSprites[i].textureWidth = interfaceSprites[i].texture.Width;
                                interfaceSprites[i].textureHeight = interfaceSprites[i].texture.Height;
                            }
                            else
                            {
                                interfaceSprites[i].sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
                                interfaceSprites[i].textureWidth = controller.controllerGame.textureData[buttonTextureID].texture.Width;
                                interfaceSprites[i].textureHeight = controller.controllerGame.textureData[buttonTextureID].texture.Height;
                            }
                        }
                    }
                    else
                    {
                        if (hasSeparateDownTextVisibility)
                        {
                            hasText = upTextVisibility;
                        }
                    }
                }

                // Children draw after this node's background, borders and sprites and before its
                // text, so the text lands on top of them.
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible)
                    {
                        interfaceObjects[i].Draw();
                    }
                }

                // Text layout: the font scale is recomputed with the aspect rule, then each font
                // type measures the block and places it according to the centering flags.
                if (hasText && objectText != null)
                {
                    modifiedFontSize = fontSize * 0.5f;

                    float aspectRatio = screenHeight / screenWidth;
                    float wsRatio = aspectRatio / 0.5625f;

                    // Setting lineSpacingModifier to 1 / wsRatio cancels the smaller font when
                    // measure.Y is multiplied by modifiedFontSize, so vertical centering matches
                    // what it would be at 16:9.
                    if (wsRatio < 1.0f)
                    {
                        modifiedFontSize *= wsRatio;
                        lineSpacingModifier = 1f / wsRatio;
                    }

                    if (fontType == 1)
                    {
                        if (textCentered && !textCenteredVert)
                        {
                            // Width comes from the font, and an empty string is measured as a
                            // space so the cursor still has a position. Height is line spacing
                            // times the number of lines. Both are scaled to the viewport, and the
                            // font scale is applied only in the placement below.
                            Vector2 measure = controller.controllerGame.textSpriteFont.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            // Centers by half the scaled width. In a 400-wide rectangle on a 1920
                            // viewport, 200 measured units at modifiedFontSize 0.5 shift the start
                            // 50 pixels left of the middle, so the text starts 150 pixels in.
                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y);

                            // The typing cursor is drawn only for the node the controller has
                            // marked as active.
                            if (controller.activeObject == this)
                            {
                                measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                                measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X), shadowRectangle.Y);
                            }
                        }
                        else if (!textCentered && textCenteredVert)
                        {
                            // Left-aligned and vertically centered: the block is shifted up by
                            // half its height times the font scale.
                            Vector2 measure = controller.controllerGame.textSpriteFont.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X, shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else if (textCentered && textCenteredVert)
                        {
                            // Centered both ways; the cursor goes after the text width times the
                            // font scale.
                            Vector2 measure = controller.controllerGame.textSpriteFont.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else
                        {
                            // Neither flag set: the text starts at the rectangle's top-left.
                            Vector2 measure = controller.controllerGame.textSpriteFont.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            DisplayText(shadowRectangle.X, shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y);
                            }
                        }
                    }
                    else if (fontType == 2)
                    {
                        if (textCentered && !textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont2.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont2.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y);
                            if (controller.activeObject == this)
                            {
                                measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                                measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X), shadowRectangle.Y);
                            }
                        }
                        else if (!textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont2.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont2.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X, shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else if (textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont2.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont2.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont2.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont2.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            DisplayText(shadowRectangle.X, shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y);
                            }
                        }
                    }
                    else if (fontType == 3)
                    {
                        // Fonts 3 and 4 are measured and drawn with each space widened to four
                        // spaces, and then the text and scale are restored. DisplayText and its
                        // typing reveal therefore see the widened text during this call.
                        string newTextObjectText = objectText;
                        string oldTextObjectText = objectText;
                        objectText = newTextObjectText.Replace(" ", "    ");
                        float oldModifiedFontSize = modifiedFontSize;
                        if (textCentered && !textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont3.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont3.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                                measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X), shadowRectangle.Y);
                            }
                        }
                        else if (!textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont3.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont3.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X, shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else if (textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont3.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont3.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont3.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont3.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            DisplayText(shadowRectangle.X, shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y);
                            }
                        }
                        objectText = oldTextObjectText;
                        modifiedFontSize = oldModifiedFontSize;
                    }
                    else if (fontType == 4)
                    {
                        string newTextObjectText = objectText;
                        string oldTextObjectText = objectText;
                        objectText = newTextObjectText.Replace(" ", "    ");
                        float oldModifiedFontSize = modifiedFontSize;
                        if (textCentered && !textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont4.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont4.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                                measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X), shadowRectangle.Y);
                            }
                        }
                        else if (!textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont4.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont4.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X, shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else if (textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont4.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont4.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont4.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont4.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            DisplayText(shadowRectangle.X, shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y);
                            }
                        }
                        objectText = oldTextObjectText;
                        modifiedFontSize = oldModifiedFontSize;
                    }
                    else
                    {
                        if (textCentered && !textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont5.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont5.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont5.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                                measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X), shadowRectangle.Y);
                            }
                        }
                        else if (!textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont5.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont5.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont5.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X, shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else if (textCentered && textCenteredVert)
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont5.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont5.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont5.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);

                            DisplayText(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + shadowRectangle.Width / 2 - (int)((measure.X / 2.0f) * modifiedFontSize) + measure.X * modifiedFontSize), shadowRectangle.Y + shadowRectangle.Height / 2 - (int)((measure.Y / 2.0f) * modifiedFontSize));
                            }
                        }
                        else
                        {
                            Vector2 measure = controller.controllerGame.textSpriteFont5.MeasureString(objectText);
                            if (objectText.Length == 0)
                            {
                                measure = controller.controllerGame.textSpriteFont5.MeasureString(" ");
                            }
                            measure.Y = controller.controllerGame.textSpriteFont5.LineSpacing * lineSpacingModifier;
                            measure.Y *= objectText.Split('\n').Length;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            DisplayText(shadowRectangle.X, shadowRectangle.Y);

                            if (controller.activeObject == this)
                            {
                                DisplayCursor((int)(shadowRectangle.X + measure.X), shadowRectangle.Y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws objectText at the given top-left, either whole or partly revealed by the typing
        /// animation, using the pressed text color when hasSeparateDownTextColor is set. It clips
        /// to the drawn rectangle when the node is partly scrolled out and restores the earlier
        /// rasterizer state and scissor rectangle at the end. If the device was disposed, it
        /// recreates the text batch and fonts instead of drawing.
        /// </summary>
        public void DisplayText(int textPosX, int textPosY)
        {
            string displayedText = objectText;

            // The setting "Always" animates everywhere, "In Menus" everywhere except the interface
            // named "Game", and any other value turns the reveal off.
            if (controller.controllerGame.gameSettings.displayAnimatedText == "Always")
            {
                animateTypingEnabled = true;
            }
            else if (controller.controllerGame.gameSettings.displayAnimatedText == "In Menus")
            {
                if (interfaceName != "Game")
                {
                    animateTypingEnabled = true;
                }
                else
                {
                    animateTypingEnabled = false;
                }
            }
            else
            {
                animateTypingEnabled = false;
            }

            if (animateTyping && animateTypingEnabled)
            {
                // Frame time in seconds, taken from the game's stored GameTime.
                float passedTime = (float)(controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
                animatedFrameDelay -= 1;
                if (animatedFrameDelay > 0 && passedTime > 1.0f / 40.0f)
                {
                    passedTime = 1.0f / 40.0f;
                }

                if (timeUntilAnimatedTyping > 0)
                {
                    timeUntilAnimatedTyping -= passedTime;
                    return;
                }
                else
                {
                    // Text in the Game interface reveals twice as fast.
                    if (interfaceName == "Game")
                    {
                        passedTime *= 2f;
                    }

                    animatedTypingTime += passedTime;
                    // Proportional rule: (length + 1) * elapsed / max; 20 characters at 0.5 s of 1
                    // s gives 10.
                    int charToShow = (int)(((float)objectText.Length + 1) * (animatedTypingTime / (float)animatedTypingTimeMax));

                    if (animatedTypingUseCharCount)
                    {
                        animatedTypingTimePerCharModified = animatedTypingTimePerChar;
                        if (animatedTypingMofidyTimePerChar && objectText.Length > 0)
                        {
                            animatedTypingTimePerCharModified = (animatedTypingTimePerChar + animatedTypingTimeMax / objectText.Length) * 0.5f;
                        }
                        // Per-character rule: 0.3 s elapsed at 0.0375 s per character gives 8.
                        charToShow = (int)((float)((float)animatedTypingTime) / (float)(animatedTypingTimePerCharModified));
                    }
                    // Once the count reaches the full length, the reveal stays off until
                    // animateTyping is set true again.
                    if (charToShow >= objectText.Length)
                    {
                        animateTyping = false;
                    }
                    if (animateTyping)
                    {
                        // Leading glyph: positioned after the last shown line, drawn enlarged and
                        // scrambled, and showing the character just after the shown prefix.
                        if (charToShow < objectText.Length - 1)
                        {
                            displayedText = objectText.Substring(0, charToShow + 1);
                            string[] cutLines = displayedText.Split('\n');
                            string lastLine = cutLines.Last<string>();
                            string lastCharString = " ";

                            // Starts from font 5 measures; fonts 1 to 4 replace them below, so
                            // only the fallback font keeps these.
                            Vector2 measure = controller.controllerGame.textSpriteFont5.MeasureString(lastLine);
                            Vector2 lastCharacterMeasure = controller.controllerGame.textSpriteFont5.MeasureString(lastCharString);
                            float lastMeasure = measure.Y;
                            measure.Y = controller.controllerGame.textSpriteFont5.LineSpacing * lineSpacingModifier;
                            if (fontType == 1)
                            {
                                measure = controller.controllerGame.textSpriteFont.MeasureString(lastLine);
                                lastCharacterMeasure = controller.controllerGame.textSpriteFont.MeasureString(lastCharString);
                                lastMeasure = measure.Y;
                                measure.Y = controller.controllerGame.textSpriteFont.LineSpacing * lineSpacingModifier;
                            }
                            else if (fontType == 2)
                            {
                                measure = controller.controllerGame.textSpriteFont2.MeasureString(lastLine);
                                lastCharacterMeasure = controller.controllerGame.textSpriteFont2.MeasureString(lastCharString);
                                lastMeasure = measure.Y;
                                measure.Y = controller.controllerGame.textSpriteFont2.LineSpacing * lineSpacingModifier;
                            }
                            else if (fontType == 3)
                            {
                                measure = controller.controllerGame.textSpriteFont3.MeasureString(lastLine);
                                lastCharacterMeasure = controller.controllerGame.textSpriteFont3.MeasureString(lastCharString);
                                lastMeasure = measure.Y;
                                measure.Y = controller.controllerGame.textSpriteFont3.LineSpacing * lineSpacingModifier;
                            }
                            else if (fontType == 4)
                            {
                                measure = controller.controllerGame.textSpriteFont4.MeasureString(lastLine);
                                lastCharacterMeasure = controller.controllerGame.textSpriteFont4.MeasureString(lastCharString);
                                lastMeasure = measure.Y;
                                measure.Y = controller.controllerGame.textSpriteFont4.LineSpacing * lineSpacingModifier;
                            }
                            // The vertical position is one line spacing per line above the last,
                            // lifted by (1 - animatedStringScaleMultiplier) / 2 of the last line's
                            // height to allow for the glyph's larger scale.
                            measure.Y *= cutLines.Length - 1;
                            measure.Y += (1f - animatedStringScaleMultiplier) * 0.5f * lastMeasure;

                            char lastCharacter = ' ';
                            // Only the character right after the prefix is taken; at the end of
                            // the text it stays a space.
                            if (displayedText.Length > 0 && displayedText.Length < objectText.Length)
                            {
                                lastCharacter = objectText[displayedText.Length];
                            }


                            // Steps back a third of a space width, so the glyph overlaps the end
                            // of the shown text slightly.
                            measure.X -= lastCharacterMeasure.X / 3 * 1f;

                            measure.X *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f);
                            measure.Y *= (controller.controllerGame.graphics.GraphicsDevice.Viewport.Height / 1080.0f);
                            // Scaled by fontSize / 2, which equals the text scale except on
                            // screens wider than 16:9.
                            measure.X *= (fontSize / 2f);
                            measure.Y *= (fontSize / 2f);
                            if (animateTyping && !animateTypingFinished)
                            {
                                DisplayAnimatedTextCursor((int)(textPosX + measure.X), (int)(textPosY + measure.Y), "" + lastCharacter, true);
                            }
                        }

                        // Overlay pass: the shown prefix plus one character is drawn again in a
                        // faint yellow-green tint at the text origin, so the newest character
                        // first appears only in that tint.
                        if (charToShow < objectText.Length && charToShow >= 0)
                        {
                            displayedText = objectText.Substring(0, charToShow + 1);
                            string secondToLast = " ";
                            if (displayedText.Length > 0)
                            {
                                secondToLast = objectText.Substring(0, charToShow + 1);
                            }
                            if (animateTyping && !animateTypingFinished)
                            {
                                DisplayAnimatedTextCursor(textPosX, textPosY, secondToLast, false);
                            }
                        }

                        // Plain text is the first charToShow characters, or the whole text when at
                        // most one character remains.
                        displayedText = objectText.Substring(0, charToShow);
                        if (charToShow >= objectText.Length - 1)
                        {
                            displayedText = objectText;
                        }
                    }
                }
            }

            // Saves the rasterizer and scissor rectangle here and restores both at the end, so
            // clipping set for this text does not carry into later draws. The early return above
            // comes before this save, so that path changes no device state.
            controller.controllerGame.regularRasterizer = controller.controllerGame.graphics.GraphicsDevice.RasterizerState;
            Rectangle test5 = controller.controllerGame.GraphicsDevice.ScissorRectangle;

            // Clipping applies only when the node is partly scrolled out and neither it nor an
            // ancestor has turned scissors off.
            if (sourceRectangleHeight != 1 || sourceRectangleY != 0)
            {
                if (useScissors && useScissorsInherited)
                {
                    scissorsRectangle.X = rectangle.X;
                    scissorsRectangle.Y = rectangle.Y;
                    scissorsRectangle.Width = rectangle.Width;
                    scissorsRectangle.Height = rectangle.Height;
                    // Clamps the scissor into the viewport: a negative height becomes zero, X and
                    // Y are brought into range, and then width and height are trimmed at the right
                    // and bottom edges.
                    if (scissorsRectangle.Height < 0)
                    {
                        scissorsRectangle.Height = 0;
                    }
                    if (scissorsRectangle.X >= controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width)
                    {
                        scissorsRectangle.X = controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width;
                    }
                    if (scissorsRectangle.X <= controller.controllerGame.GraphicsDevice.Viewport.X)
                    {
                        scissorsRectangle.X = controller.controllerGame.GraphicsDevice.Viewport.X;
                    }
                    if (scissorsRectangle.Y >= controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height)
                    {
                        scissorsRectangle.Y = controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height;
                    }
                    if (scissorsRectangle.Y <= controller.controllerGame.GraphicsDevice.Viewport.Y)
                    {
                        scissorsRectangle.Y = controller.controllerGame.GraphicsDevice.Viewport.Y;
                    }
                    if ((scissorsRectangle.X + scissorsRectangle.Width) >= (controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width))
                    {
                        scissorsRectangle.Width = (controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width) - scissorsRectangle.X;
                    }
                    if ((scissorsRectangle.Y + scissorsRectangle.Height) >= (controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height))
                    {
                        scissorsRectangle.Height = (controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height) - scissorsRectangle.Y;
                    }
                    controller.controllerGame.GraphicsDevice.ScissorRectangle = scissorsRectangle;
                }
            }

            // A disposed device means the batch and fonts are stale, so they are rebuilt from
            // content and the text is skipped for this frame.
            if (controller.controllerGame.textSpriteBatch.GraphicsDevice.IsDisposed)
            {
                controller.controllerGame.textSpriteBatch = new SpriteBatch(controller.controllerGame.GraphicsDevice);
                controller.controllerGame.textSpriteFont = controller.controllerGame.Content.Load<SpriteFont>("Fonts\\SpriteFont1");
                controller.controllerGame.textSpriteFont2 = controller.controllerGame.Content.Load<SpriteFont>("Fonts\\SpriteFont2");
                controller.controllerGame.textSpriteFont3 = controller.controllerGame.Content.Load<SpriteFont>("Fonts\\SpriteFont3");
                controller.controllerGame.textSpriteFont4 = controller.controllerGame.Content.Load<SpriteFont>("Fonts\\SpriteFont4");
                controller.controllerGame.textSpriteFont5 = controller.controllerGame.Content.Load<SpriteFont>("Fonts\\SpriteFont5");
            }
            else
            {
                float displayScale = 100.5f;
                if (fontType == 1)
                {
                    if (displayedText != null)
                    {
                        // Font units to screen pixels: modifiedFontSize times viewport width over
                        // 1920, the same factor FormatText measures with.
                        displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                        if (effectType == "desaturate")
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                        }
                        // The pressed text color is used only when hasSeparateDownTextColor is set
                        // and a down sprite is showing.
                        if (!hasSeparateDownTextColor)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            if (buttonDownSpriteVisible)
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayedText, new Vector2(textPosX, textPosY), buttonTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                        }
                        controller.controllerGame.textSpriteBatch.End();
                    }
                }
                else if (fontType == 2)
                {
                    if (displayedText != null)
                    {
                        displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                        if (effectType == "desaturate")
                        {
                            // Font 2 begins its batch with DepthStencilState.DepthRead; the other
                            // fonts use Default.
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.DepthRead, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.DepthRead, controller.controllerGame.textRasterizer);
                        }
                        if (!hasSeparateDownTextColor)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            if (buttonDownSpriteVisible)
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayedText, new Vector2(textPosX, textPosY), buttonTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                        }
                        controller.controllerGame.textSpriteBatch.End();
                    }
                }
                else if (fontType == 3)
                {
                    if (displayedText != null)
                    {
                        displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                        if (effectType == "desaturate")
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                        }
                        if (!hasSeparateDownTextColor)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            if (buttonDownSpriteVisible)
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayedText, new Vector2(textPosX, textPosY), buttonTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                        }
                        controller.controllerGame.textSpriteBatch.End();
                    }
                }
                else if (fontType == 4)
                {
                    if (displayedText != null)
                    {
                        displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                        if (effectType == "desaturate")
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                        }
                        if (!hasSeparateDownTextColor)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            if (buttonDownSpriteVisible)
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayedText, new Vector2(textPosX, textPosY), buttonTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                        }
                        controller.controllerGame.textSpriteBatch.End();
                    }
                }
                else
                {
                    if (displayedText != null)
                    {
                        displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                        if (effectType == "desaturate")
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                        }
                        if (!hasSeparateDownTextColor)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            if (buttonDownSpriteVisible)
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayedText, new Vector2(textPosX, textPosY), buttonTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayedText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            }
                        }
                        controller.controllerGame.textSpriteBatch.End();
                    }
                }
            }
            controller.controllerGame.graphics.GraphicsDevice.RasterizerState = controller.controllerGame.regularRasterizer;
            controller.controllerGame.GraphicsDevice.ScissorRectangle = test5;
        }

        /// <summary>
        /// Draws one of two tinted overlays for the typing reveal. With inIsLast true it draws a
        /// single enlarged glyph that flickers between scramble characters and the real next one;
        /// with inIsLast false it draws the given prefix in a faint tint. It draws only while the
        /// reveal is on and at least two characters lie beyond the count; otherwise the string is
        /// empty and nothing shows. Clipping and the state restore work as in DisplayText.
        /// </summary>
        public void DisplayAnimatedTextCursor(int textPosX, int textPosY, string inLastCharacter, bool inIsLast)
        {
            controller.controllerGame.regularRasterizer = controller.controllerGame.graphics.GraphicsDevice.RasterizerState;
            Rectangle test5 = controller.controllerGame.GraphicsDevice.ScissorRectangle;
            if (sourceRectangleHeight != 1 || sourceRectangleY != 0)
            {
                if (useScissors && useScissorsInherited)
                {
                    scissorsRectangle.X = rectangle.X;
                    scissorsRectangle.Y = rectangle.Y;
                    scissorsRectangle.Width = rectangle.Width;
                    scissorsRectangle.Height = rectangle.Height;
                    if (scissorsRectangle.Height < 0)
                    {
                        scissorsRectangle.Height = 0;
                    }
                    if (scissorsRectangle.X >= controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width)
                    {
                        scissorsRectangle.X = controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width;
                    }
                    if (scissorsRectangle.X <= controller.controllerGame.GraphicsDevice.Viewport.X)
                    {
                        scissorsRectangle.X = controller.controllerGame.GraphicsDevice.Viewport.X;
                    }
                    if (scissorsRectangle.Y >= controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height)
                    {
                        scissorsRectangle.Y = controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height;
                    }
                    if (scissorsRectangle.Y <= controller.controllerGame.GraphicsDevice.Viewport.Y)
                    {
                        scissorsRectangle.Y = controller.controllerGame.GraphicsDevice.Viewport.Y;
                    }
                    if ((scissorsRectangle.X + scissorsRectangle.Width) >= (controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width))
                    {
                        scissorsRectangle.Width = (controller.controllerGame.GraphicsDevice.Viewport.X + controller.controllerGame.GraphicsDevice.Viewport.Width) - scissorsRectangle.X;
                    }
                    if ((scissorsRectangle.Y + scissorsRectangle.Height) >= (controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height))
                    {
                        scissorsRectangle.Height = (controller.controllerGame.GraphicsDevice.Viewport.Y + controller.controllerGame.GraphicsDevice.Viewport.Height) - scissorsRectangle.Y;
                    }
                    controller.controllerGame.GraphicsDevice.ScissorRectangle = scissorsRectangle;
                }
            }

            // Advances the shared blink phase; this method does not otherwise use it.
            currentBlink += (float)(controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
            if (currentBlink > blinkCycle)
            {
                currentBlink = 0;
            }

            Color tempTextColor = textColor;
            Color tempMixColor = Color.Yellow;
            // Tint cycle driven by animatedCursorColorInt; the counter advances once per call.
            if (animatedCursorColorInt >= 30)
            {
                tempMixColor = Color.YellowGreen;
                if (animatedCursorColorInt >= 40)
                {
                    animatedCursorColorInt = 0;
                }
            }
            animatedCursorColorInt += 1;

            // The leading glyph mixes 70 percent toward the cycle color, and the prefix overlay
            // mixes 30 percent toward yellow-green. White text mixed with yellow at 0.7 gives
            // (255, 255, 76) with alpha 127, half the text alpha.
            float mixPercent = 0.7f;
            if (!inIsLast)
            {
                mixPercent = 0.3f;
                tempMixColor = Color.YellowGreen;
            }

            float r = textColor.R;
            float g = textColor.R;
            float b = textColor.R;
            r = ((float)textColor.R * (1 - mixPercent)) + (tempMixColor.R * mixPercent);
            g = ((float)textColor.G * (1 - mixPercent)) + (tempMixColor.G * mixPercent);
            b = ((float)textColor.B * (1 - mixPercent)) + (tempMixColor.B * mixPercent);
            tempTextColor = new Color((int)(r), (int)(g), (int)(b), textColor.A / 2);

            string displayText = "";
            // Recomputes the reveal count from the shared timing fields, without the +1 of
            // DisplayText's proportional rule; in per-character mode both methods give the same
            // count.
            int charToShow = (int)(((float)objectText.Length) * (animatedTypingTime / (float)animatedTypingTimeMax));

            if (animatedTypingUseCharCount)
            {
                animatedTypingTimePerCharModified = animatedTypingTimePerChar;
                if (animatedTypingMofidyTimePerChar && objectText.Length > 0)
                {
                    animatedTypingTimePerCharModified = (animatedTypingTimePerChar + animatedTypingTimeMax / objectText.Length) * 0.5f;
                }
                charToShow = (int)((float)((float)animatedTypingTime) / (float)(animatedTypingTimePerCharModified));
            }
            if (charToShow >= objectText.Length)
            {
                animateTyping = false;
            }

            if (animateTyping && animateTypingEnabled)
            {
                // The glyph changes only when its timer runs out, so each roll holds for
                // animatedTypingCharTimerMax seconds.
                if (charToShow < objectText.Length && charToShow < (objectText.Length - 1))
                {
                    animatedTypingCharTimer -= (float)(controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
                    if (animatedTypingCharTimer <= 0f)
                    {
                        animatedTypingChar = controller.controllerGame.gameRand.Next(0, 12);
                        animatedTypingCharTimer = animatedTypingCharTimerMax;
                    }

                    // Rolls 1 to 9 pick a fixed scramble glyph, and 0, 10 and 11 show the real
                    // character, so a quarter of the rolls show it.
                    switch (animatedTypingChar)
                    {
                        case 1: displayText += "A"; break;
                        case 2: displayText += "5"; break;
                        case 3: displayText += "Z"; break;
                        case 4: displayText += "7"; break;
                        case 5: displayText += "3"; break;
                        case 6: displayText += "0"; break;
                        case 7: displayText += "Y"; break;
                        case 8: displayText += "X"; break;
                        case 9: displayText += "E"; break;
                        default: displayText += inLastCharacter; break;
                    }
                    // For the prefix overlay, the scramble is replaced by the prefix itself.
                    if (!inIsLast)
                    {
                        displayText = inLastCharacter ?? "";
                    }
                }
            }

            float displayScale = 100.5f;
            if (fontType == 1)
            {
                if (displayText != null)
                {
                    displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                    // Only the leading glyph is enlarged.
                    if (inIsLast)
                    {
                        displayScale *= animatedStringScaleMultiplier;
                    }
                    if (effectType == "desaturate")
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                    }
                    else
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                    }
                    if (!hasSeparateDownTextColor)
                    {
                        controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (buttonDownSpriteVisible)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                    }
                    controller.controllerGame.textSpriteBatch.End();
                }
            }
            else if (fontType == 2)
            {
                if (displayText != null)
                {
                    displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                    if (inIsLast)
                    {
                        displayScale *= animatedStringScaleMultiplier;
                    }
                    if (effectType == "desaturate")
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.DepthRead, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                    }
                    else
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.DepthRead, controller.controllerGame.textRasterizer);
                    }
                    if (!hasSeparateDownTextColor)
                    {
                        controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (buttonDownSpriteVisible)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                    }
                    controller.controllerGame.textSpriteBatch.End();
                }
            }
            else if (fontType == 3)
            {
                if (displayText != null)
                {
                    displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                    if (inIsLast)
                    {
                        displayScale *= animatedStringScaleMultiplier;
                    }
                    if (effectType == "desaturate")
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                    }
                    else
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                    }
                    if (!hasSeparateDownTextColor)
                    {
                        controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (buttonDownSpriteVisible)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                    }
                    controller.controllerGame.textSpriteBatch.End();
                }
            }
            else if (fontType == 4)
            {
                if (displayText != null)
                {
                    displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                    if (inIsLast)
                    {
                        displayScale *= animatedStringScaleMultiplier;
                    }
                    if (effectType == "desaturate")
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                    }
                    else
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                    }
                    if (!hasSeparateDownTextColor)
                    {
                        controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (buttonDownSpriteVisible)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                    }
                    controller.controllerGame.textSpriteBatch.End();
                }
            }
            else
            {
                if (displayText != null)
                {
                    displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                    if (inIsLast)
                    {
                        displayScale *= animatedStringScaleMultiplier;
                    }
                    if (effectType == "desaturate")
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer, controller.controllerGame.desaturateEffect);
                    }
                    else
                    {
                        controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.LinearWrap, DepthStencilState.Default, controller.controllerGame.textRasterizer);
                    }
                    if (!hasSeparateDownTextColor)
                    {
                        controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        if (buttonDownSpriteVisible)
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayText, new Vector2(textPosX, textPosY), tempTextColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                        }
                    }
                    controller.controllerGame.textSpriteBatch.End();
                }
            }
            controller.controllerGame.graphics.GraphicsDevice.RasterizerState = controller.controllerGame.regularRasterizer;
            controller.controllerGame.GraphicsDevice.ScissorRectangle = test5;
        }

        /// <summary>
        /// Draws a bar character at the given position in textColor during the second half of each
        /// blink cycle, and only while the game window is active. With blinkCycle 1, the bar shows
        /// from 0.5 s to 1 s of each cycle. No scissor is set, so scrolling does not clip the bar.
        /// </summary>
        public void DisplayCursor(int textPosX, int textPosY)
        {
            currentBlink += (float)(controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
            if (currentBlink > blinkCycle)
            {
                currentBlink = 0;
            }

            if (currentBlink > blinkCycle / 2 && controller.controllerGame.isActiveWindow)
            {
                {
                    // Appending to a null string yields just the bar.
                    string displayText = null;
                    displayText += "|";

                    float displayScale = 100.5f;
                    if (fontType == 1)
                    {
                        if (displayText != null)
                        {
                            displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                            if (effectType == "desaturate")
                            {
                                // Uses the default batch settings, unlike the depth-sorted batches
                                // of the text methods.
                                controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.Begin();
                            }
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont, displayText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            controller.controllerGame.textSpriteBatch.End();
                        }
                    }
                    else if (fontType == 2)
                    {
                        if (displayText != null)
                        {
                            displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                            if (effectType == "desaturate")
                            {
                                controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.Begin();
                            }
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont2, displayText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            controller.controllerGame.textSpriteBatch.End();
                        }
                    }
                    else if (fontType == 3)
                    {
                        if (displayText != null)
                        {
                            displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                            if (effectType == "desaturate")
                            {
                                controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.Begin();
                            }
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont3, displayText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            controller.controllerGame.textSpriteBatch.End();
                        }
                    }
                    else if (fontType == 4)
                    {
                        if (displayText != null)
                        {
                            displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                            if (effectType == "desaturate")
                            {
                                controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.Begin();
                            }
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont4, displayText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            controller.controllerGame.textSpriteBatch.End();
                        }
                    }
                    else
                    {
                        if (displayText != null)
                        {
                            displayScale = modifiedFontSize / 1920.0f * controller.controllerGame.graphics.GraphicsDevice.Viewport.Width;
                            if (effectType == "desaturate")
                            {
                                controller.controllerGame.textSpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, controller.controllerGame.desaturateEffect);
                            }
                            else
                            {
                                controller.controllerGame.textSpriteBatch.Begin();
                            }
                            controller.controllerGame.textSpriteBatch.DrawString(controller.controllerGame.textSpriteFont5, displayText, new Vector2(textPosX, textPosY), textColor, 0, new Vector2(0, 0), displayScale, SpriteEffects.None, 0);
                            controller.controllerGame.textSpriteBatch.End();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tears down the subtree depth-first: each child deletes its own children before this list
        /// is cleared. Only the child lists are emptied; textures, sprite batches and overlay
        /// sprites are not touched here, and a direct call leaves this node in its parent's list.
        /// </summary>
        public void DeleteObject()
        {
            if (interfaceObjects.Count > 0)
            {
                // The count is read once; the loop does not change the list, and Clear follows it.
                int numObjects = interfaceObjects.Count;
                for (int i = 0; i < numObjects; i++)
                {
                    interfaceObjects[i].DeleteObject();
                }
                interfaceObjects.Clear();
            }
        }
    }
}
