/*
 * Builds the whole child tree of the units panel in one pass. After base.Init it creates a
 * background, a bars area with health, shields and energy rows, two switch buttons with hidden
 * hover panels, a shared description panel, two scroll panels over the same area, a long run of
 * unit, structure, buff and upgrade portrait entries, and finally a hidden red overlay. Each panel
 * built directly here is created, placed by its own Init call, styled, and then appended to an
 * interfaceObjects list, so the order of the Add calls fixes its position in that list. Most
 * children are locals and can be reached afterwards only through those lists. The buttons, the
 * scroll panels and the red overlay are kept in fields.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Steamworks;




namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        /// <summary>
        /// Every child below gets the same content, GraphicsDevice, Sw, Sh and currentController
        /// that this panel received. Each child also gets its own four doubles, given in the same
        /// order as percentOffsetW, percentOffsetH, percentSizeW and percentSizeH. The first
        /// argument to every child is the literal "Game", not currentInterfaceName.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDeviceManager GraphicsDevice,
       int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base set-up runs before any child exists, so whatever it prepares on this panel
            // is in place when the children and the controller lookups below use it.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);



            


            // Full-size backdrop for the whole panel. Its offset is (0, 0) and its size is (1, 1),
            // so it fills the same area as its parent.
            InterfacePanel unitsBackground = new InterfacePanel();


            unitsBackground.Init("Game", "unitsBackground", content, GraphicsDevice,
            Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);


            // This panel is explicitly visible and fully opaque (alpha 1). Compare the red overlay
            // at the end, which is hidden with alpha 0.5.
            unitsBackground.visible = true;
            unitsBackground.alpha = 1;
            // This is the first entry in this panel's list, so every later child comes after the
            // backdrop in interfaceObjects.
            interfaceObjects.Add(unitsBackground);

            // This area holds the three stat rows and the top portrait band.
            InterfacePanel barsPanel = new InterfacePanel();


            // The left offset of 0.105 equals the width given to both switch buttons, so the area
            // starts where the buttons end. The width 1 - 0.105 - 0.01 = 0.885 ends at 0.99, which
            // leaves a 0.01 strip at the right edge.
            barsPanel.Init("Game", "barsPanel", content, GraphicsDevice,
            Sw, Sh, 0.105, 0, 1-0.105-0.01, 1,  "MM\\BlankPanel", this, currentController);

            // Several later panels name barsPanel as their parent, yet each of them is added to
            // this panel's interfaceObjects. Nothing in this method is added to barsPanel's own
            // list.
            interfaceObjects.Add(barsPanel);


            // The button is stored in a field, unlike most children here, so other members of the
            // class can reach it directly.
            upgradesSwitchButton = new InterfaceButton();

            // The button occupies the left column from 0 to 0.105 wide and from 0 to 0.27 high.
            // This is the same height band as the three stat rows, which end at 0.27.
            upgradesSwitchButton.Init("Game", "upgradesSwitchButton", content, GraphicsDevice,
            Sw, Sh,0, 0, 0.105, 0.27, "MM\\UpArrowButtonUp", this, currentController);
            // InitButton is called after Init, with a second texture name that pairs the "Down"
            // image with the "Up" image given to Init.
            upgradesSwitchButton.InitButton("MM\\UpArrowButtonDown", content);

            // Both switch buttons are made visible. They also share one rectangle, which is set
            // further down for the info button.
            upgradesSwitchButton.visible = true;



            // The hover panel is created and stored on the button before its own Init runs. Its
            // two text children can then name it as their parent.
            upgradesSwitchButton.mouseOverInfo = new InterfacePanel();

            // The parent is this panel, not the button, so the hover panel spans the full width of
            // the units panel. Its vertical offset is -0.25 and its height is 0.25, so it covers
            // -0.25 to 0. That places it in the band directly above this panel's top edge.
            upgradesSwitchButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            // The hover panel starts hidden. Nothing in this method shows it.
            upgradesSwitchButton.mouseOverInfo.visible = false;


            // This is the title line of the upgrades hover panel. The name string
            // "UpgradeButtonMouseOver" is repeated on the hover panels and on every text line
            // inside them, so the name alone does not single out one of these panels.
            InterfacePanel unitUpgradesText = new InterfacePanel();

            // The title spans 0.3 to 1.05 horizontally and 0 to 1.1 vertically within the hover
            // panel. That is 0.05 past its right edge and 0.1 past its bottom.
            unitUpgradesText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0.3, 0, 0.75, 1.1, "MM\\BlankPanel", upgradesSwitchButton.mouseOverInfo, currentController);
            // The text panel is also hidden on its own. Making only the parent hover panel visible
            // does not change this flag.
            unitUpgradesText.visible = false;
            unitUpgradesText.hasText = true;
            // The font size is scaled relative to whatever base Init set, so this title ends up at
            // 97.5% of the default size.
            unitUpgradesText.fontSize *= 0.975f;
            unitUpgradesText.objectText = "Upgrades View";
            unitUpgradesText.textCentered = false;
            // The hover titles on both buttons use this same RGB value (237, 217, 127). The
            // subtitle lines leave the text colour unset.
            unitUpgradesText.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127);
            // The title goes into the hover panel's list, not this panel's list. It is therefore
            // only reachable through upgradesSwitchButton.mouseOverInfo.
            upgradesSwitchButton.mouseOverInfo.interfaceObjects.Add(unitUpgradesText);


            // The local variable is reused for the subtitle. The title panel created above stays
            // referenced by the hover panel's list.
            unitUpgradesText = new InterfacePanel();

            // The subtitle sits lower and wider than the title. It spans 0.2 to 1.1 horizontally
            // and 0.5 to 1.2 vertically, overlapping the lower half of the title's area.
            unitUpgradesText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0.2, 0.5, 0.9, 0.7, "MM\\BlankPanel", upgradesSwitchButton.mouseOverInfo, currentController);
            unitUpgradesText.visible = false;
            unitUpgradesText.hasText = true;
       
            // At a 0.75 scale and font type 2, the subtitle is set smaller than the 0.975-scaled
            // title.
            unitUpgradesText.fontSize *= 0.75f;
            unitUpgradesText.objectText = "Switch to view upgrades and buffs for units";
            unitUpgradesText.textCentered = false;
            unitUpgradesText.fontType = 2;
            upgradesSwitchButton.mouseOverInfo.interfaceObjects.Add(unitUpgradesText);


            // The hover panel is appended to this panel's list before its button. In
            // interfaceObjects it therefore sits one place earlier than upgradesSwitchButton.
            interfaceObjects.Add(upgradesSwitchButton.mouseOverInfo);




            // The upgrades button is appended right after its hover panel.
            interfaceObjects.Add(upgradesSwitchButton);


            // The second switch button is built in the same sequence as the first: Init,
            // InitButton, visible, hover panel, two text lines, then the adds.
            infoSwitchButton = new InterfaceButton();


            // This is the same rectangle as upgradesSwitchButton, 0 to 0.105 by 0 to 0.27, so the
            // two buttons overlap exactly. Only the Up and Down textures differ.
            infoSwitchButton.Init("Game", "infoSwitchButton", content, GraphicsDevice,
            Sw, Sh, 0, 0, 0.105, 0.27, "MM\\ObjectiveButtonUp", this, currentController);
            // InitButton is again called after Init, pairing ObjectiveButtonDown with the
            // ObjectiveButtonUp texture passed to Init.
            infoSwitchButton.InitButton("MM\\ObjectiveButtonDown", content);

            infoSwitchButton.visible = true;

            // This hover panel has the same geometry and texture as the upgrades one, spanning
            // -0.25 to 0 above this panel. It is a separate object stored on infoSwitchButton.
            infoSwitchButton.mouseOverInfo = new InterfacePanel();

            infoSwitchButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            infoSwitchButton.mouseOverInfo.visible = false;


            // The title line here uses the same rectangle, 0.975 font scale and colour as the
            // upgrades title. Only the text differs.
            InterfacePanel unitInfoText = new InterfacePanel();

            unitInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0.3, 0, 0.75, 1.1, "MM\\BlankPanel", infoSwitchButton.mouseOverInfo, currentController);
            // The title starts hidden, as its counterpart on the upgrades button does.
            unitInfoText.visible = false;
            unitInfoText.hasText = true;
            unitInfoText.fontSize *= 0.975f;
            unitInfoText.objectText = "Unit Info View";
            unitInfoText.textCentered = false;
            unitInfoText.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127);
            // Adding to infoSwitchButton.mouseOverInfo keeps these lines separate from the
            // upgrades hover text. Each button owns only its own two lines.
            infoSwitchButton.mouseOverInfo.interfaceObjects.Add(unitInfoText);

            // The local is reused for the subtitle, with the same 0.2, 0.5, 0.9, 0.7 rectangle as
            // the upgrades subtitle.
            unitInfoText = new InterfacePanel();

            unitInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice,
            Sw, Sh, 0.2, 0.5, 0.9, 0.7, "MM\\BlankPanel", infoSwitchButton.mouseOverInfo, currentController);
            unitInfoText.visible = false;
            unitInfoText.hasText = true;

           
            unitInfoText.fontSize *= 0.75f;
            unitInfoText.objectText = "Switch to view basic info for selected units";
            unitInfoText.textCentered = false;
            // Font type 2 and a 0.75 scale match the other subtitle, so both hover panels read
            // alike apart from their wording.
            unitInfoText.fontType = 2;

            infoSwitchButton.mouseOverInfo.interfaceObjects.Add(unitInfoText);






            // As with the upgrades button, the hover panel is listed just before its button in
            // this panel's interfaceObjects.
            interfaceObjects.Add(infoSwitchButton.mouseOverInfo);

            // Both switch buttons now sit in this panel's list. Each appears after its hover
            // panel, and the upgrades pair comes first.
            interfaceObjects.Add(infoSwitchButton);


            // Three stat rows follow: health, shields and energy. Each row has a dark background
            // panel, a WhiteBar inside it, and a separate text panel on top. Backgrounds start at
            // 0.01, 0.0975 and 0.185. Each is 0.085 high, so the rows step by 0.0875 and leave a
            // 0.0025 gap between them.
            InterfacePanel healthBarPanelBackground = new InterfacePanel();


            // The health background spans 0.0025 to 1.0 horizontally within barsPanel (0.0025 +
            // 0.9975 = 1.0) and 0.01 to 0.095 vertically.
            healthBarPanelBackground.Init("Game", "healthBarPanelBackground", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.01, 0.9975, 0.085, "MM\\MenuPanel3ExtraWideDark", barsPanel, currentController);

            healthBarPanelBackground.visible = true;
            // The background carries no text. The numbers for the row go on the separate text
            // panel created next.
            healthBarPanelBackground.hasText = false;
            

            // The bar is a local that is only placed inside its background's list. Code that needs
            // it later must reach it through healthBarPanelBackground.interfaceObjects or by its
            // "healthBarPanel" name.
            InterfacePanel healthBarPanel = new InterfacePanel();


            // The offset is 0.1 and the height is 0.8 of the background, so the bar fills 0.1 to
            // 0.9 vertically, a 0.1 margin top and bottom. It starts at full width, 1.
            healthBarPanel.Init("Game", "healthBarPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0.1, 1, 0.8, "MM\\WhiteBar", healthBarPanelBackground, currentController);
            healthBarPanel.visible = true;
            healthBarPanel.hasText = false;
            // The bar is the only entry in its background's list. The background, not this panel,
            // owns it.
            healthBarPanelBackground.interfaceObjects.Add(healthBarPanel);
            // Only the background is appended to this panel's list. The WhiteBar comes along as
            // its child.
            interfaceObjects.Add(healthBarPanelBackground);


            // The text panel overlays the health row but is a sibling of the background in this
            // panel's list, not its child.
            InterfacePanel currentHealthPanel = new InterfacePanel();


            // It spans 0.015 to 0.083 vertically, inside the background's 0.01 to 0.095, and uses
            // the lighter MenuPanel3ExtraWide texture instead of the Dark one.
            currentHealthPanel.Init("Game", "currentHealthPanel", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.015, 0.9975, 0.068, "MM\\MenuPanel3ExtraWide", barsPanel, currentController);



            currentHealthPanel.visible = true;
            currentHealthPanel.hasText = true;
            // The row text is scaled to 90% of the font size base Init set. All three stat rows
            // use this same factor.
            currentHealthPanel.fontSize *= 0.9f;
            // The text starts as a single space. This method writes no health value into it.
            currentHealthPanel.objectText = " ";
            currentHealthPanel.textCenteredVert = true;
            // The text is centred on both axes, so a value of any length stays in the middle of
            // the row.
            currentHealthPanel.textCentered = true;
            interfaceObjects.Add(currentHealthPanel);


            // The shield row repeats the health row's pattern, one step of 0.0875 lower.
            InterfacePanel shieldsBarPanelBackground = new InterfacePanel();

            // The background spans 0.0975 to 0.1825 vertically. Like the health row, it is
            // parented to barsPanel but added to this panel.
            shieldsBarPanelBackground.Init("Game", "shieldsBarPanelBackground", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.0975, 0.9975, 0.085, "MM\\MenuPanel3ExtraWideDark", barsPanel, currentController);

            shieldsBarPanelBackground.visible = true;
            shieldsBarPanelBackground.hasText = false;
            

            InterfacePanel shieldsBarPanel = new InterfacePanel();


            // This bar fills 0.1 to 0.9 of the shield background, the same inset as the health
            // bar.
            shieldsBarPanel.Init("Game", "shieldsBarPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0.1, 1, 0.8, "MM\\WhiteBar", shieldsBarPanelBackground, currentController);
            shieldsBarPanel.visible = true;
            shieldsBarPanel.hasText = false;
            // The shield bar lives only in its background's list, so it is reached through
            // shieldsBarPanelBackground.
            shieldsBarPanelBackground.interfaceObjects.Add(shieldsBarPanel);
            interfaceObjects.Add(shieldsBarPanelBackground);


            InterfacePanel currentShieldsPanel = new InterfacePanel();


            // The text spans 0.1 to 0.168 vertically, inside the shield background's 0.0975 to
            // 0.1825.
            currentShieldsPanel.Init("Game", "currentShieldsPanel", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.1, 0.9975, 0.068, "MM\\MenuPanel3ExtraWide", barsPanel, currentController);



            currentShieldsPanel.visible = true;
            currentShieldsPanel.hasText = true;
            currentShieldsPanel.fontSize *= 0.9f;
            // A single space again stands in until other code writes the shield figure.
            currentShieldsPanel.objectText = " ";
            currentShieldsPanel.textCenteredVert = true;
            currentShieldsPanel.textCentered = true;
            interfaceObjects.Add(currentShieldsPanel);


            // The energy row is the third and last stat row.
            InterfacePanel energyBarPanelBackground = new InterfacePanel();


            // The background spans 0.185 to 0.27 vertically. It ends exactly at 0.27, the height
            // of the switch buttons and the top of the scroll panels.
            energyBarPanelBackground.Init("Game", "energyBarPanelBackground", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.185, 0.9975, 0.085, "MM\\MenuPanel3ExtraWideDark", barsPanel, currentController);

            energyBarPanelBackground.visible = true;
            energyBarPanelBackground.hasText = false;
            

            InterfacePanel energyBarPanel = new InterfacePanel();


            // This bar fills 0.1 to 0.9 of the energy background, the same inset as the other two
            // bars.
            energyBarPanel.Init("Game", "energyBarPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0.1, 1, 0.8, "MM\\WhiteBar", energyBarPanelBackground, currentController);
            energyBarPanel.visible = true;
            energyBarPanel.hasText = false;
            energyBarPanelBackground.interfaceObjects.Add(energyBarPanel);
            interfaceObjects.Add(energyBarPanelBackground);

            InterfacePanel currentEnergyPanel = new InterfacePanel();


            // The text spans 0.1875 to 0.2555 vertically, inside the energy background's 0.185 to
            // 0.27.
            currentEnergyPanel.Init("Game", "currentEnergyPanel", content, GraphicsDevice,
            Sw, Sh, 0.0025, 0.1875, 0.9975, 0.068, "MM\\MenuPanel3ExtraWide", barsPanel, currentController);



            currentEnergyPanel.visible = true;
            currentEnergyPanel.hasText = true;
            currentEnergyPanel.fontSize *= 0.9f;
            // The text starts as a single space, like the other two stat rows.
            currentEnergyPanel.objectText = " ";
            currentEnergyPanel.textCenteredVert = true;
            currentEnergyPanel.textCentered = true;
            interfaceObjects.Add(currentEnergyPanel);

            


            // This panel covers 0 to 0.27 of barsPanel vertically and 0 to 0.975 horizontally.
            // That is the band holding all three stat rows, stopping short of barsPanel's right
            // edge.
            InterfacePanel unitsPortraitBackground = new InterfacePanel();


            // It is named "unitsBackground" like the first backdrop, so that name does not single
            // out one panel.
            unitsPortraitBackground.Init("Game", "unitsBackground", content, GraphicsDevice,
            Sw, Sh, 0/1.0, 0,0.975, 0.27, "MM\\MenuPanel3ExtraWide", barsPanel, currentController);



            unitsPortraitBackground.visible = true;
            // It is appended after all three stat rows, so it comes later than them in
            // interfaceObjects.
            interfaceObjects.Add(unitsPortraitBackground);


            // A second panel is created with exactly the same arguments and appended as well.
            unitsPortraitBackground = new InterfacePanel();

            unitsPortraitBackground.Init("Game", "unitsBackground", content, GraphicsDevice,
            Sw, Sh, 0 / 1.0, 0, 0.975, 0.27, "MM\\MenuPanel3ExtraWide", barsPanel, currentController);

            unitsPortraitBackground.visible = true;
            interfaceObjects.Add(unitsPortraitBackground);


            // This portrait backdrop belongs to this panel, not barsPanel. It sits below the 0.27
            // band.
            unitsPortraitBackground = new InterfacePanel();

            // The top is 0.27 and the height is 0.685, so it ends at 0.955. It starts 0.035 in
            // from the left and uses the plain MenuPanel3 texture.
            unitsPortraitBackground.Init("Game", "unitsBackground", content, GraphicsDevice,
            Sw, Sh, 0.035, 0.27, 0.9040000001899898, 0.685, "MM\\MenuPanel3", this, currentController);

            unitsPortraitBackground.visible = true;

            interfaceObjects.Add(unitsPortraitBackground);


            // This panel is passed as the description target to every portrait initializer below,
            // so all entries share this one object.
            InterfacePanel unitDescriptionBackground = new InterfacePanel();

            // It spans the full width and the same 0.27 to 0.955 band as the portrait backdrop and
            // both scroll panels.
            unitDescriptionBackground.Init("Game", "unitDescriptionBackground", content, GraphicsDevice,
            Sw, Sh, 0 / 1.0, 0.27, 1, 0.685, "MM\\BlankPanel", this, currentController);

            unitDescriptionBackground.visible = true;
            unitDescriptionBackground.hasText = true;
            // A factor of 1.0 leaves the font at the size base Init set.
            unitDescriptionBackground.fontSize *= 1.0f;
            // The text starts as one space and is centred. The portrait calls below receive this
            // panel, and this method writes no description into it.
            unitDescriptionBackground.objectText = " ";
            unitDescriptionBackground.textCentered = true;

            interfaceObjects.Add(unitDescriptionBackground);



            // This scroll panel is stored in a field, unlike the description panel, so other
            // members can reach it directly.
            unitsScrollPanel = new InterfaceScrollPanel();

            // scrollItemHeight and arrowScale are assigned before Init. Any use Init makes of them
            // therefore sees 0.5 and 0.05, not their defaults.
            unitsScrollPanel.scrollItemHeight = 0.5f;
            unitsScrollPanel.arrowScale = 0.05f;
            // The width of 1 - 0.025 = 0.975 leaves a 0.025 strip on the right. The top and height
            // match the description panel at 0.27 and 0.685.
            unitsScrollPanel.Init("Game", "unitsScrollPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0.27, 1-0.025, 0.685, "MM\\BlankPanel", this, currentController);

            unitsScrollPanel.visible = true;

            // It is appended after the description panel, so it follows it in interfaceObjects.
            interfaceObjects.Add(unitsScrollPanel);


            // The upgrades scroll panel has identical settings and rectangle to unitsScrollPanel,
            // so the two cover the same area.
            upgradesScrollPanel = new InterfaceScrollPanel();

            upgradesScrollPanel.scrollItemHeight = 0.5f;
            upgradesScrollPanel.arrowScale = 0.05f;
            upgradesScrollPanel.Init("Game", "upgradesScrollPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0.27, 1-0.025, 0.685, "MM\\BlankPanel", this, currentController);

            // Both scroll panels are set visible here. This method does not decide which one is in
            // use.
            upgradesScrollPanel.visible = true;

            interfaceObjects.Add(upgradesScrollPanel);


            UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("flagship");


            // Hard-coded entry. After the key come the shared content and device arguments, then 0
            // / 1.0 and 1 / 1.0, which are the doubles 0.0 and 1.0, giving offset (0, 0) and size
            // (1, 1). Next come the image path, this panel as parent, the controller and the
            // shared description panel. The last three are the display name, a short line starting
            // with "-", and a long text whose "\n\n" separates its bullet lines.
            InitUnitPortrait("Game", "planet", content, GraphicsDevice,
        Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\MoonPortrait", this, currentController, unitDescriptionBackground, "Planet", "-Planet", "-Contains planetary system\n\n-Can be upgraded with prebuilt bases");


            // The outpost uses the same argument shape as the planet, with its own portrait image
            // and texts.
            InitUnitPortrait("Game", "outpost", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\OutpostPortrait", this, currentController, unitDescriptionBackground, "Outpost", "-Outpost", "-Space outpost\n\n-Can be upgraded with prebuilt bases");


            // Line breaks inside a sentence such as "during\nbattles" are written into the string
            // itself, so the wrapping of this text is fixed here.
            InitUnitPortrait("Game", "CBBlank", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\CBaseBPortrait", this, currentController, unitDescriptionBackground, "Base", "-Default Base", "-Provides a starting base during\nbattles\n\n-Can be upgraded to 1 of 4 presets");


            // The four preset base entries that follow share the short line "-Prebuilt Base" and
            // differ only in key, image, name and long text.
            InitUnitPortrait("Game", "CBFortress", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\CBaseFPortrait", this, currentController, unitDescriptionBackground, "Fortress Base", "-Prebuilt Base", "-Provides a defensive base during\nbattles");


            InitUnitPortrait("Game", "CBShipyard", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\CBaseSPortrait", this, currentController, unitDescriptionBackground, "Shipyard Base", "-Prebuilt Base", "-Allows production of new fleets\n\n-Provides a base during battles");


            InitUnitPortrait("Game", "CBTrade", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\CBaseTPortrait", this, currentController, unitDescriptionBackground, "Trade Base", "-Prebuilt Base", "-Sends trade fleets to trade bases\n\n-Increases starting ore and credits\n\n-Provides a base during battles");


            InitUnitPortrait("Game", "CBResearch", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\CBaseRPortrait", this, currentController, unitDescriptionBackground, "Research Base", "-Prebuilt Base", "-Increases maximum tech level by 1\n\n-Provides a base during battles");


            // First lookup-driven entry. The key passed on is the looked-up type field, not the
            // "flagship" string. The image comes from profileFileUp and the name from realName. A
            // "-" is prefixed to shortDescription to match the literal entries, while
            // longDescription is passed unchanged. If a lookup yields null, reading .type throws
            // and the rest of Init does not run.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("flagship");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // The moon reuses the same MoonPortrait image as the planet entry, but has its own key
            // and texts.
            InitUnitPortrait("Game", "moon", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\MoonPortrait", this, currentController, unitDescriptionBackground, "Moon", "-Colonizable Moon", "-Can Support a Variety of Colonies\n\n-Generates Credits for Owner");


            // The fleet entry goes through InitFleetPortrait with the same argument list as
            // InitUnitPortrait. Only the method called differs.
            InitFleetPortrait("Game", "fleet", content, GraphicsDevice,
        Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\FleetPortrait", this, currentController, unitDescriptionBackground, "Fleet", "-Fleet", "-Holds ships in solar systems.\n\n-Warps units to subsystems.");


            // The battle marker is another hard-coded entry with its own image and two-line long
            // text.
            InitUnitPortrait("Game", "battleMarker", content, GraphicsDevice,
        Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\BattlePortrait", this, currentController, unitDescriptionBackground, "Battle Marker", "-Battle Marker", "-Location of fleet battle event.\n\n-Contains temporary subsystem.");



            // The "\n" inside "from the \ncurrent system" fixes where that long text wraps.
            InitUnitPortrait("Game", "fleetPortal", content, GraphicsDevice,
        Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\FleetPortalPortrait", this, currentController, unitDescriptionBackground, "Fleet Portal", "-Fleet Portal", "-Portal to waiting fleet.\n\n-Allows units to retreat from the \ncurrent system.");



            // The scrap spawn point reuses the FleetPortalPortrait image under a different key and
            // texts.
            InitUnitPortrait("Game", "wormholeScrap", content, GraphicsDevice,
        Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "UnitP\\FleetPortalPortrait", this, currentController, unitDescriptionBackground, "Scrap Spawn Point", "-spawns scrap metal", "-Spawns scrap metal once nearby\n scrap field is depleted.");



            // The four colony ship types are each looked up and added separately. Every call
            // follows the lookup-driven pattern, so each key must resolve to a non-null entry.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip1");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip2");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip3");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip4");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The mine entry starts a run of structure types, each read from LookupUnitTypeInfo
            // with its own key.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("mine");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("atmosphereFactory");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("planetCannon");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("tradeStation");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // These keys differ from the colonyShip keys only in spelling and case. Each is a
            // separate lookup passed exactly as written.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip1");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip2");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip3");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip4");
            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // A "U" is appended to each key for this group of lookups, which otherwise mirror the
            // mine, atmosphereFactory, planetCannon and tradeStation entries.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("mineU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("atmosphereFactoryU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("planetCannonU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("tradeStationU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // The mcs and MCSModule entries are separate lookups with their own keys.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("mcs");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);
            
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("MCSModule");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The harvester and UHarvester keys are looked up and added one after the other.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("harvester");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHarvester");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The trade ship is the last InitUnitPortrait entry before the run of
            // differently-initialized cruiser and command ship entries.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("tradeShip");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // This entry goes through InitUpgradableUnitPortrait with the same arguments as
            // InitUnitPortrait. Only the called method differs.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("cruiser1");

            InitUpgradableUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // uCruiser1 uses InitUpgradableUnitPortraitU, a separate initializer with an identical
            // argument list.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uCruiser1");

            InitUpgradableUnitPortraitU("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The command ship has its own initializer, InitCommandShipUnitPortrait, again with
            // the shared argument shape.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("CommandShip");

            InitCommandShipUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // InitUpgradableUnitPortrait2 is used for the next three keys: uArtilleryCruiser,
            // uAssaultCruiser and defensePlatform1.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uArtilleryCruiser");

            InitUpgradableUnitPortrait2("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uAssaultCruiser");

            InitUpgradableUnitPortrait2("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("defensePlatform1");

            InitUpgradableUnitPortrait2("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // Fighter group entries go back to the plain InitUnitPortrait.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("advancedFighterGroup1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("fighterGroup");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("heavyFighterGroup");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The frigate group keys are not in numeric order here (4, 1, 3, 2, 5). The calls run
            // in the order they are written.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate4Group");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);



            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate1Group");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate3Group");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate2Group");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate5Group");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The command center and command outpost are separate lookups, both added through
            // InitUnitPortrait.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("CommandCenter");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("CommandOutpost");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // Reactor, fighter shipyard and refinery follow as plain lookup-driven structure
            // entries.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("reactor");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("fighterShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);



            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("refinery");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


           

            


            // The gatling turret is added between the refinery and the frigate shipyard entries.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("gatlingTurret");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            

            // The frigate shipyard is looked up and added here with the plain initializer.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigateShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);



            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigateShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The colony station, plasma turret, cruiser shipyard, wave turret, microwave
            // transmitter, repair bay and super laser entries follow, one lookup each.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyStation");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("plasmaTurret");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("cruiserShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("waveTurret");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("microwaveTransmitter");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("repairBay");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("superLaser");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // These keys mirror the fighter group keys with a "U" prefix. Each is looked up
            // separately.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UFighterGroup");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHeavyFighterGroup");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UAdvancedFighterGroup1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // The frigate keys here have a "U" suffix and come in the order 4, 1, 3.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate4GroupU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);



            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate1GroupU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate3GroupU");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // A run of keys starting with "S" follows. Each is passed exactly as written to
            // LookupUnitTypeInfo.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SFighterShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);



            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SRefinery");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);





            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SCruiserShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SFrigateShipyard");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SColonyStation");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("SSuperMissile");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // A run of keys starting with "F" and ending in "1" follows. Each uses the same
            // lookup-driven pattern through InitUnitPortrait.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FRefinery1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FFighterShipyard1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FFrigateShipyard1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FArmor1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FSpeedBoost1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FShieldBoost1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FDamageBoost1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FArmorBoost1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FDamageDebuff1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FClusterMissile1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FLaserGrid1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FPlasmaGun1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FArtillery1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FShredder1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("FFighterBay1");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);


            // The two scrap turret entries close the unit portraits. Upgrade and buff entries come
            // after them.
            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("capScrapTurret");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("scrapTurret");

            InitUnitPortrait("Game", unitTypeInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, unitTypeInfo.profileFileUp, this, currentController, unitDescriptionBackground, unitTypeInfo.realName, "-" + unitTypeInfo.shortDescription, unitTypeInfo.longDescription);

            // Buff and upgrade entries use InitUpgradePortrait with the same argument shape as the
            // unit initializers. The long text is a single space, and the short text is written
            // without the leading "-".
            InitUpgradePortrait("Game", "chargeEffect", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexGSpeedUp", this, currentController, unitDescriptionBackground, "Speed Boost", "unit speed increased", " ");

            InitUpgradePortrait("Game", "armorBuff", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexGArmorUp", this, currentController, unitDescriptionBackground, "Armor Buff", "lowers incoming damage", " ");


            InitUpgradePortrait("Game", "damageBuff", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexGDamageUp", this, currentController, unitDescriptionBackground, "Damage Buff", "boosts damage", " ");

            // Debuff entries use hexR images, while the buffs above use hexG images.
            InitUpgradePortrait("Game", "damageDebuff", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexRDamageDown", this, currentController, unitDescriptionBackground, "Damage Debuff", "decreases damage", " ");

            InitUpgradePortrait("Game", "armorDebuff", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexRArmorDown", this, currentController, unitDescriptionBackground, "Armor Debuff", "increases incoming damage", " ");


            InitUpgradePortrait("Game", "slowEffect", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexRSpeedDown", this, currentController, unitDescriptionBackground, "Slowed", "speed decreased", " ");


            // The tractor beam effect reuses the hexRSpeedDown image of the slow effect, under its
            // own key and text.
            InitUpgradePortrait("Game", "tractorBeamEffect", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexRSpeedDown", this, currentController, unitDescriptionBackground, "Weakened", "speed and firing rate decreased", " ");

            // The EMP debuff also reuses hexRSpeedDown. Three entries now share that image.
            InitUpgradePortrait("Game", "debuffEMP", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexRSpeedDown", this, currentController, unitDescriptionBackground, "EMP Debuff", "unit disabled", " ");


            // The engines tiers carry +5%, +10% and +15% only as display text. Nothing in this
            // method applies those values.
            InitUpgradePortrait("Game", "engines1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBEngines1", this, currentController, unitDescriptionBackground, "Engines 1", "+5% base speed", " ");

            InitUpgradePortrait("Game", "engines2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBEngines2", this, currentController, unitDescriptionBackground, "Engines 2", "+10% base speed", " ");

            InitUpgradePortrait("Game", "engines3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBEngines3", this, currentController, unitDescriptionBackground, "Engines 3", "+15% base speed", " ");


            // Ability entries prefix their short text with " - ", spaced differently from the "-"
            // used on unit entries.
            InitUpgradePortrait("Game", "ability_Snipe1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBSnipe", this, currentController, unitDescriptionBackground, "Snipe", " - fires powerful projectile", " ");

            InitUpgradePortrait("Game", "ability_Smash1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBSmash", this, currentController, unitDescriptionBackground, "Smash", " - rams enemy units", " ");

            InitUpgradePortrait("Game", "ability_EMP1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBEMP", this, currentController, unitDescriptionBackground, "EMP", " - fires EMP projectile", " ");

            // Beam damage tiers 1 to 3 follow the same 5/10/15 pattern in text, each with its own
            // hexB image.
            InitUpgradePortrait("Game", "beamDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBeamD1", this, currentController, unitDescriptionBackground, "Beam Damage 1", "+5% increased damage for beam weapons", " ");

            InitUpgradePortrait("Game", "beamDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBeamD2", this, currentController, unitDescriptionBackground, "Beam Damage 2", "+10% increased damage for beam weapons", " ");

            InitUpgradePortrait("Game", "beamDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBeamD3", this, currentController, unitDescriptionBackground, "Beam Damage 3", "+15% increased damage for beam weapons", " ");

            // The bolt damage tiers repeat that pattern. The weapon kind is named only in the
            // text.
            InitUpgradePortrait("Game", "boltDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBoltD1", this, currentController, unitDescriptionBackground, "Bolt Damage 1", "+5% increased damage for small green laser bolts", " ");

            InitUpgradePortrait("Game", "boltDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBoltD2", this, currentController, unitDescriptionBackground, "Bolt Damage 2", "+10% increased damage for small green laser bolts", " ");

            InitUpgradePortrait("Game", "boltDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBBoltD3", this, currentController, unitDescriptionBackground, "Bolt Damage 3", "+15% increased damage for small green laser bolts", " ");

            // The plasma damage tiers come next, with images hexBPlasmaD1 to hexBPlasmaD3.
            InitUpgradePortrait("Game", "plasmaDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBPlasmaD1", this, currentController, unitDescriptionBackground, "Plasma Damage 1", "+5% increased damage for heavy plasma bolts", " ");

            InitUpgradePortrait("Game", "plasmaDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBPlasmaD2", this, currentController, unitDescriptionBackground, "Plasma Damage 2", "+10% increased damage for heavy plasma bolts", " ");

            InitUpgradePortrait("Game", "plasmaDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBPlasmaD3", this, currentController, unitDescriptionBackground, "Plasma Damage 3", "+15% increased damage for heavy plasma bolts", " ");

            // Fighter damage tiers, images hexBFighterD1 to hexBFighterD3.
            InitUpgradePortrait("Game", "fighterDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFighterD1", this, currentController, unitDescriptionBackground, "Fighter Damage 1", "+5% increased damage for all fighters", " ");

            InitUpgradePortrait("Game", "fighterDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFighterD2", this, currentController, unitDescriptionBackground, "Fighter Damage 2", "+10% increased damage for all fighters", " ");

            InitUpgradePortrait("Game", "fighterDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFighterD3", this, currentController, unitDescriptionBackground, "Fighter Damage 3", "+15% increased damage for all fighters", " ");

            // Frigate damage tiers, images hexBFrigateD1 to hexBFrigateD3.
            InitUpgradePortrait("Game", "frigateDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFrigateD1", this, currentController, unitDescriptionBackground, "Frigate Damage 1", "+5% increased damage for all frigates", " ");

            InitUpgradePortrait("Game", "frigateDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFrigateD2", this, currentController, unitDescriptionBackground, "Frigate Damage 2", "+10% increased damage for all frigates", " ");

            InitUpgradePortrait("Game", "frigateDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBFrigateD3", this, currentController, unitDescriptionBackground, "Frigate Damage 3", "+15% increased damage for all frigates", " ");

            // Cruiser damage tiers close the hard-coded upgrade list.
            InitUpgradePortrait("Game", "cruiserDamage1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBCruiserD1", this, currentController, unitDescriptionBackground, "Cruiser Damage 1", "+5% increased damage for all cruisers", " ");

            InitUpgradePortrait("Game", "cruiserDamage2", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBCruiserD2", this, currentController, unitDescriptionBackground, "Cruiser Damage 2", "+10% increased damage for all cruisers", " ");

            InitUpgradePortrait("Game", "cruiserDamage3", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexBCruiserD3", this, currentController, unitDescriptionBackground, "Cruiser Damage 3", "+15% increased damage for all cruisers", " ");


            // The following buff entries are driven by lookups through this variable.
            UnitTypeInfo otherInfo = new UnitTypeInfo();

            // These entries come from LookupBuffTypeInfo, not LookupUnitTypeInfo. The short text
            // gets a " - " prefix, and the long text is always a single space, whatever the
            // looked-up entry holds. A null result would throw on the member access.
            otherInfo = controller.controllerGame.LookupBuffTypeInfo("doubleProjectiles");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");


            // Each buff key gets its own lookup, and the variable is overwritten before each call.
            otherInfo = controller.controllerGame.LookupBuffTypeInfo("homingMissile");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");

            otherInfo = controller.controllerGame.LookupBuffTypeInfo("XCannon");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");

            // fractureShot1 is a buff lookup key. The later ability_Fracture1 entry is a separate
            // hard-coded key.
            otherInfo = controller.controllerGame.LookupBuffTypeInfo("fractureShot1");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");

            otherInfo = controller.controllerGame.LookupBuffTypeInfo("explosiveShot");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");

            otherInfo = controller.controllerGame.LookupBuffTypeInfo("phasedShot");


            InitUpgradePortrait("Game", otherInfo.type, content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, otherInfo.profileFileUp, this, currentController, unitDescriptionBackground, otherInfo.realName, " - " + otherInfo.shortDescription, " ");

            // This is a hard-coded ability entry with the hexPSpecial1 image. It is the last
            // portrait added.
            InitUpgradePortrait("Game", "ability_Fracture1", content, GraphicsDevice,
Sw, Sh, 0 / 1.0, 0, 1 / 1.0, 1 / 1.0, "HexB\\hexPSpecial1", this, currentController, unitDescriptionBackground, "Fracture Shot", " - projectile fractures into smaller shards", " ");



            // The overlay is kept in a field, so other members can show it.
            enemyRedPanel = new InterfacePanel();

            // Its offset is (0, 0) and its size is (1, 1), matching the panel's full area, the
            // same as the first backdrop.
            enemyRedPanel.Init("Game", "enemyRedPanel", content, GraphicsDevice,
            Sw, Sh, 0, 0, 1, 1, "MM\\WhiteBar", this, currentController);
            
            // It starts hidden. This method never makes it visible.
            enemyRedPanel.visible = false;
            // The red channel of 104 is well above the green and blue values of 26, so the
            // WhiteBar texture is tinted red.
            enemyRedPanel.objectColor = new Microsoft.Xna.Framework.Color(104, 26, 26);
            // Alpha is 0.5, half the 1 given to unitsBackground.
            enemyRedPanel.alpha = 0.5f;
            // This is the final Add, so the overlay is the last entry in this panel's
            // interfaceObjects, after every other direct child.
            interfaceObjects.Add(enemyRedPanel);
        }
    }
}
