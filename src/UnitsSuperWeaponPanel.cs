/*
 * Builds and runs the side panel that shows the ability buttons and the charge or energy bar for a
 * selected ability building. Init lays out the background panels, an orange progress bar under a
 * text cover, and one hidden button per ability, each made by InitActionPortrait with its own
 * hover tooltip. Each frame, Update chooses one qualifying building from the current selection and
 * hides the panel unless every selected object qualifies. DrawUnitsPanel then reads that choice.
 * It shows only the buttons that belong to the first recognised selected object, and it fills the
 * bar from either the owner ship's energy or the weapon countdown.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The panel's children are found again by their name strings, so the names given in Init and
    /// InitActionPortrait must match the literals compared in DrawUnitsPanel.
    /// </summary>
    public class UnitsSuperWeaponPanel : InterfaceObject
    {

        /// <summary>
        /// Every ability button in creation order. DrawUnitsPanel uses this list to enable or
        /// disable all of them together, without searching children by name.
        /// </summary>
        private List<InterfaceUnitButton> abilityButtons = new List<InterfaceUnitButton>();
        /// <summary>
        /// Update overwrites this each frame with a qualifying selected building or null, and
        /// DrawUnitsPanel reads it. Before the first Update it holds a fresh GameObject rather than
        /// null.
        /// </summary>
        public GameObject selectedProductionBuilding = new GameObject();
        /// <summary>
        /// Fill bar behind the cover panel. DrawUnitsPanel sets its fill fraction and colour each
        /// draw.
        /// </summary>
        private InterfaceProgressBar unitChargeBar;
        /// <summary>
        /// Panel drawn over the charge bar at the same offset and size. Its centred text shows
        /// either a minutes:seconds countdown or the current energy value.
        /// </summary>
        private InterfacePanel unitChargeBarCover;
        private float requiredEnergy;
        /// <summary>
        /// Runs the base initialisation first, then adds the children in back-to-front order. That
        /// order is background, inset, bar, bar cover, list panel, and then the ability buttons
        /// with their tooltips.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // Must run before any child is created, because every child receives this object as
            // its parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel tempPanel = new InterfacePanel();
            // Full-size backdrop. It shares the name "unitsBackground" with two later panels, so
            // DrawUnitsPanel's "unitsBackground" check makes all three visible at once.
            tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            tempPanel.visible = true;
            tempPanel.alpha = 1.0f;
            interfaceObjects.Add(tempPanel);

            InterfacePanel powerPanel = new InterfacePanel();
            powerPanel = new InterfacePanel();
            // Lighter inset across the top strip of the panel, from 1% to about 22.5% of the
            // height, framing the charge bar.
            powerPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.025500000000000002, 0.01, 0.9700000001899898, 0.215, "MM\\MenuPanel3ExtraWide", this, currentController);
            powerPanel.visible = true;
            interfaceObjects.Add(powerPanel);

            unitChargeBar = new InterfaceProgressBar();
            // The bar occupies the same rectangle as unitChargeBarCover: offset 0.05, 0.05 and
            // size 0.9175 by 0.175. Because the bar is added first, the cover is drawn on top of
            // it.
            unitChargeBar.Init("Game", "unitChargeBar", content, GraphicsDevice, Sw, Sh, 0.05, 0.05, 0.9175, 0.175, "MM\\WhiteBar", this, currentController);
            unitChargeBar.visible = true;
            // Default orange for the countdown mode. DrawUnitsPanel restores this colour whenever
            // it leaves energy mode.
            unitChargeBar.objectColor = new Color(255, 128, 0);
            interfaceObjects.Add(unitChargeBar);

            unitChargeBarCover = new InterfacePanel();
            unitChargeBarCover.Init("Game", "unitChargeBarCover", content, GraphicsDevice, Sw, Sh, 0.05, 0.05, 0.9175, 0.175, "MM\\MenuPanel3", this, currentController);
            unitChargeBarCover.visible = true;
            unitChargeBarCover.hasText = true;
            unitChargeBarCover.textCentered = true;
            unitChargeBarCover.textCenteredVert = true;
            // Enlarges the inherited font size by a quarter. The text starts as "0:00" until the
            // first draw writes a real value.
            unitChargeBarCover.fontSize *= 1.25f;
            unitChargeBarCover.objectText = "0:00";
            interfaceObjects.Add(unitChargeBarCover);

            InterfacePanel unitListPanel = new InterfacePanel();
            // Dark area below the charge bar, spanning 27.5% to 92.5% of the height. It is passed
            // to every InitActionPortrait call as the parent the buttons are laid out in.
            unitListPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.05, 0.275, 0.9175, 0.65, "MM\\MenuPanel3Dark", this, currentController);
            unitListPanel.visible = true;
            interfaceObjects.Add(unitListPanel);

            InterfaceUnitButton tempUnitButton = new InterfaceUnitButton();
            InterfacePanel tempPanel2 = new InterfacePanel();
            InterfacePanel tempPanel3 = new InterfacePanel();

            //---------------------------------------------------------------

            InitActionPortrait("Game", "WideTarget", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Wide Beam", "-wide area beam", " ");
            // The Cluster Missile button is shown for an "SSuperMissile" selection. It shares the
            // left slot with Wide Beam, which is shown for "superLaser".
            InitActionPortrait("Game", "ClusterTarget", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Cluster Missile", "-area of effect missile", " ");
            // The Rotate button is shown for both superweapon types. DrawUnitsPanel places it in
            // the smaller centre slot.
            InitActionPortrait("Game", "RotateTarget", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\TargetButton", this, currentController, unitListPanel, "Rotate", "-rotate to target", " ");
            // The Focused Beam button takes the right slot for a "superLaser" selection.
            InitActionPortrait("Game", "PlanetTarget", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserFocusedButton", this, currentController, unitListPanel, "Focused Beam", "-able to destroy small moons", " ");
            // The Lightspeed Missile button takes the right slot for an "SSuperMissile" selection.
            InitActionPortrait("Game", "FTLTarget", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserFocusedButton", this, currentController, unitListPanel, "Lightspeed Missile", "-able to destroy small moons", " ");

            // From here on, each button stands for a single ability and is laid out alone in the
            // left slot. The "FAbility1" and "FSpeedBoost1" types both map to this Speed Boost
            // button.
            InitActionPortrait("Game", "SpeedBoost1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Speed Boost", "-gives units speed boost (25 energy)", " ");
            InitActionPortrait("Game", "ShieldRecharge1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Shield Recharge", "-recharges shields (25 energy)", " ");
            InitActionPortrait("Game", "ADamageBoost1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Damage Boost", "-damage increased 50% (25 energy)", " ");
            InitActionPortrait("Game", "AArmorBoost1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Damage Boost", "-incoming damage reduced 50% (25 energy)", " ");
            InitActionPortrait("Game", "ADamageDebuff1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Damage Debuff", "-damage decreased 50% (25 energy)", " ");
            // Named "FClusterMissile1B". DrawUnitsPanel shows it when the selected type is
            // "FClusterMissile1".
            InitActionPortrait("Game", "FClusterMissile1B", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Shield Recharge", "-recharges shields (25 energy)", " ");
            InitActionPortrait("Game", "LaserGrid1Fire", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Laser Grid", "-fires many laser bolts (25 energy)", " ");
            InitActionPortrait("Game", "PlasmaGun1Fire", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Plasma Cannon", "-fires heavy plasma bolts (25 energy)", " ");
            InitActionPortrait("Game", "ArtilleryGun1Fire", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Artillery Rockets", "-fires multiple rockets (25 energy)", " ");
            InitActionPortrait("Game", "Shredder1Fire", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "IB\\SuperLaserWideButton", this, currentController, unitListPanel, "Ship Shredder", "-turns ships into scrap metal (25 energy)", " ");
            // The only ability that uses a unit portrait texture instead of the shared wide button
            // image.
            InitActionPortrait("Game", "FighterBay1Fire", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "UnitP\\UFighterPortrait", this, currentController, unitListPanel, "Fighter Bay", "-launches fighter group (50 energy)", " ");
          

            //---------------------------------------------------------------
        }

        /// <summary>
        /// Creates one ability button under unitDescriptionBackground, together with a hidden hover
        /// tooltip and a corner label. It adds both the tooltip and the button to this panel's own
        /// child list and to abilityButtons. The position and size arguments are passed in but not
        /// used; the button's layout is fixed here and later rewritten by DrawUnitsPanel.
        /// unitPortraitDescription is not read.
        /// </summary>
        public void InitActionPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton tempUnitButton = new InterfaceUnitButton();
            InterfacePanel tempPanel2 = new InterfacePanel();
            InterfacePanel tempPanel3 = new InterfacePanel();

            tempUnitButton = new InterfaceUnitButton();
            // The button starts at a quarter of the parent's width and full height. DrawUnitsPanel
            // replaces these values whenever it shows the button.
            tempUnitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, filename, unitDescriptionBackground, currentController);
            // Supplies the pressed-state texture. It is called after Init, which sets up the
            // button's base texture from filename.
            tempUnitButton.InitButton("UnitP\\PortraitButtonDown", content);
            tempUnitButton.visible = true;
            tempUnitButton.mouseOverInfo = new InterfacePanel();
            // The tooltip is parented to this panel rather than to the button. It sits just above
            // the panel, at a vertical offset of -0.25 with a height of 0.25, and starts hidden.
            tempUnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            tempUnitButton.mouseOverInfo.visible = false;

            tempPanel2 = new InterfacePanel();
            // Title line of the tooltip. It is slightly indented, drawn at 90% of the inherited
            // font size, and left-aligned.
            tempPanel2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 1.1, "MM\\BlankPanel", tempUnitButton.mouseOverInfo, currentController);
            tempPanel2.visible = true;
            tempPanel2.hasText = true;
            tempPanel2.fontSize = tempPanel2.fontSize * 0.9f;
            tempPanel2.objectText = unitFullName;
            tempPanel2.textCentered = false;
            tempUnitButton.mouseOverInfo.interfaceObjects.Add(tempPanel2);

            tempPanel2 = new InterfacePanel();
            // Description line of the tooltip. It starts halfway down the tooltip and is drawn at
            // 80% font size, so it sits under the title.
            tempPanel2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", tempUnitButton.mouseOverInfo, currentController);
            tempPanel2.visible = true;
            tempPanel2.hasText = true;
            tempPanel2.fontSize = tempPanel2.fontSize * 0.8f;
            tempPanel2.objectText = mouseOverDescription;
            tempPanel2.textCentered = false;
            tempUnitButton.mouseOverInfo.interfaceObjects.Add(tempPanel2);

            // The tooltip is added to the panel's children before the button, so the panel
            // processes and draws it ahead of the button.
            interfaceObjects.Add(tempUnitButton.mouseOverInfo);

            tempPanel2 = new InterfacePanel();
            // The "unitNumber" label fills the button's lower-right quarter. DrawUnitsPanel clears
            // its text each time the button is shown.
            tempPanel2.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", tempUnitButton, currentController);
            tempPanel2.visible = true;
            tempPanel2.hasText = true;
            tempPanel2.fontSize = tempPanel2.fontSize * 1.0f;
            tempPanel2.objectText = " ";
            tempPanel2.textCentered = true;
            tempPanel2.textCenteredVert = true;
            tempUnitButton.interfaceObjects.Add(tempPanel2);
            
            // The button is stored as a direct child of this panel even though it was initialised
            // with the list panel as parent. This lets DrawUnitsPanel find it in interfaceObjects
            // by name.
            interfaceObjects.Add(tempUnitButton);
            // Keeps the button in the same order as the Init calls, for the bulk enable and
            // disable in DrawUnitsPanel.
            abilityButtons.Add(tempUnitButton);
        }

        /// <summary>
        /// Tests whether the cursor lies strictly inside the panel's corners while the panel is
        /// visible, and then hands the input to the base class.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // All four comparisons are strict, so a cursor exactly on an edge counts as outside.
            if (mX > upperLeft.X)
            {
                if (mX < lowerRight.X)
                {
                    if (mY > upperLeft.Y)
                    {
                        if (mY < lowerRight.Y)
                        {
                            if (isVisible)
                            {
                                for (int i = 0; i < interfaceObjects.Count; i++)
                                {
                                    if (interfaceObjects[i].visible == true)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs whether or not the cursor was inside, so the base class always receives the
            // input.
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Recomputes visibility and the chosen building from the game's current selection. It must
        /// run before DrawUnitsPanel in a frame, or the bar will show the previous selection's
        /// building.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Cleared first so that an empty or non-qualifying selection leaves null, which makes
            // DrawUnitsPanel skip the bar update.
            selectedProductionBuilding = null;
            bool hasSuperWeapon = false;
            // Assumed visible, then switched off below by any disqualifying object or when no
            // qualifying object is found.
            visible = true;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // A result of -1 means the selected identifier is no longer among the active
                // objects. Such entries are skipped and neither show nor hide the panel.
                int tempIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (tempIndex != -1)
                {
                    string tempType = controller.controllerGame.ActiveObjects[tempIndex].typeOfObject;
                    UnitTypeInfo unitType = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.ActiveObjects[tempIndex].typeOfObject);
                    // An object qualifies only if it is a building whose type info has
                    // hasAbilityButton set. Any other selected object hides the panel for the
                    // whole frame, because nothing in the loop turns visible back on.
                    if (controller.controllerGame.ActiveObjects[tempIndex].isBuilding && unitType.hasAbilityButton)
                    {
                        hasSuperWeapon = true;
                        // The first qualifying building becomes the initial candidate, so the two
                        // comparisons below always have a non-null value to compare against.
                        if (selectedProductionBuilding == null)
                        {
                            selectedProductionBuilding = controller.controllerGame.ActiveObjects[tempIndex];
                        }
                        // A later building takes over if its progress is higher. For example, with
                        // A (progress 0.5, countdown 30) chosen first, B (progress 0.8) replaces
                        // A.
                        if (controller.controllerGame.ActiveObjects[tempIndex].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                        {
                            selectedProductionBuilding = controller.controllerGame.ActiveObjects[tempIndex];
                        }
                        // This check is made against the possibly just-replaced candidate. For
                        // example, B (progress 0.2, countdown 10) loses the progress test against
                        // A (0.5, 30) but then wins this one, because 10 is less than 30.
                        if (controller.controllerGame.ActiveObjects[tempIndex].superWeaponCountdown < selectedProductionBuilding.superWeaponCountdown)
                        {
                            selectedProductionBuilding = controller.controllerGame.ActiveObjects[tempIndex];
                        }
                    }
                    else
                    {
                        // The selection is mixed, so the panel hides. The loop still continues and
                        // may go on to pick a building.
                        visible = false;
                    }
                }
            }
            // Covers an empty selection and one with only stale entries, since neither sets
            // hasSuperWeapon.
            if (!hasSuperWeapon)
            {
                visible = false;
            }
            // The base update runs after visibility is decided, so it sees this frame's value.
            base.Update(mX, mY, mL, mR);
        }



        /// <summary>
        /// First decides which ability buttons the selection calls for, then resets every button
        /// and background, then fills the charge bar, and finally shows and lays out the buttons it
        /// chose. Hiding all ability buttons before showing the chosen ones keeps a previous
        /// selection's buttons from lingering.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // Each entry pairs a button name with a count. The "unitNumber" labels are cleared
            // rather than set from this count.
            List<UnitsPanelTypeData> unitData = new List<UnitsPanelTypeData>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (tempIndex != -1)
                {
                    // A "superLaser" selection calls for three buttons: Wide Beam on the left,
                    // Rotate in the centre and Focused Beam on the right.
                    if (game.ActiveObjects[tempIndex].typeOfObject == "superLaser")
                    {
                        bool foundUnit = false;
                        // Find-or-add step. If an entry of this name exists its count goes up;
                        // otherwise a new entry starts at 1. Names are only ever added once, so at
                        // most one entry matches.
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "WideTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "WideTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "RotateTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "RotateTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "PlanetTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "PlanetTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        // Setting i past the end stops the outer loop. Only the first selected
                        // object with a recognised type decides the buttons, and objects with
                        // unrecognised types before it are skipped.
                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "SSuperMissile")
                    {
                        // An "SSuperMissile" selection calls for Cluster Missile on the left,
                        // Rotate in the centre and Lightspeed Missile on the right.
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "ClusterTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "ClusterTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "RotateTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "RotateTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "FTLTarget")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "FTLTarget";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }
                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FAbility1")
                    {
                        // The "FAbility1" type shares the SpeedBoost1 button with "FSpeedBoost1"
                        // below.
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "SpeedBoost1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "SpeedBoost1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FSpeedBoost1")
                    {
                        // Like every branch from here on, this adds exactly one button and then
                        // ends the scan.
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "SpeedBoost1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "SpeedBoost1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FShieldBoost1")
                    {
                        // "FShieldBoost1" maps to the button named "ShieldRecharge1".
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "ShieldRecharge1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "ShieldRecharge1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FDamageBoost1")
                    {
                        // From here on, each module type maps to a differently named button:
                        // "FDamageBoost1" to "ADamageBoost1", "FArmorBoost1" to "AArmorBoost1",
                        // "FDamageDebuff1" to "ADamageDebuff1", "FClusterMissile1" to
                        // "FClusterMissile1B", "FLaserGrid1" to "LaserGrid1Fire", and so on.
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "ADamageBoost1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "ADamageBoost1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FArmorBoost1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "AArmorBoost1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "AArmorBoost1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FDamageDebuff1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "ADamageDebuff1")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "ADamageDebuff1";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FClusterMissile1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "FClusterMissile1B")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "FClusterMissile1B";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FLaserGrid1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "LaserGrid1Fire")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "LaserGrid1Fire";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FPlasmaGun1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "PlasmaGun1Fire")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "PlasmaGun1Fire";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FArtillery1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "ArtilleryGun1Fire")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "ArtilleryGun1Fire";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FShredder1")
                    {
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "Shredder1Fire")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "Shredder1Fire";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                    else if (game.ActiveObjects[tempIndex].typeOfObject == "FFighterBay1")
                    {
                        // Last recognised type. Any typeOfObject not matched by one of these
                        // branches contributes no button.
                        bool foundUnit = false;
                        for (int j = 0; j < unitData.Count; j++)
                        {
                            if (unitData[j].type == "FighterBay1Fire")
                            {
                                foundUnit = true;
                                unitData[j].num++;
                            }
                        }
                        if (!foundUnit)
                        {
                            UnitsPanelTypeData tempUnitData = new UnitsPanelTypeData();
                            tempUnitData.type = "FighterBay1Fire";
                            tempUnitData.num = 1;
                            unitData.Add(tempUnitData);
                        }

                        i = game.selectedObjects.Count;
                    }
                }
            }

            // Walks the direct children by name. This is where the buttons (added to this panel in
            // InitActionPortrait) and the "unitsBackground" panels are found.
            for (int j = 0; j < interfaceObjects.Count; j++)
            {
                // These are all sixteen button names from Init. Each is hidden here and shown
                // again in the final loop only if this draw's list named it.
                if (interfaceObjects[j].name == "WideTarget" || interfaceObjects[j].name == "RotateTarget" || interfaceObjects[j].name == "PlanetTarget" || interfaceObjects[j].name == "ClusterTarget" || interfaceObjects[j].name == "FTLTarget" || interfaceObjects[j].name == "SpeedBoost1" || interfaceObjects[j].name == "ShieldRecharge1" || interfaceObjects[j].name == "LaserGrid1Fire" || interfaceObjects[j].name == "PlasmaGun1Fire" || interfaceObjects[j].name == "ArtilleryGun1Fire" || interfaceObjects[j].name == "FighterBay1Fire" || interfaceObjects[j].name == "Shredder1Fire" || interfaceObjects[j].name == "FClusterMissile1B" || interfaceObjects[j].name == "ADamageBoost1" || interfaceObjects[j].name == "AArmorBoost1" || interfaceObjects[j].name == "ADamageDebuff1")
                {
                    interfaceObjects[j].visible = false;
                }

                // Every child carrying one of these names is forced visible on each draw,
                // including all three "unitsBackground" panels from Init.
                if (interfaceObjects[j].name == "unitsBackground" || interfaceObjects[j].name == "healthBarPanelBackground" || interfaceObjects[j].name == "unitDescription" || interfaceObjects[j].name == "unitDescriptionBackground" || interfaceObjects[j].name == "healthBarPanel" || interfaceObjects[j].name == "currentHealthPanel" || interfaceObjects[j].name == "energyBarPanelBackground" || interfaceObjects[j].name == "energyBarPanel" || interfaceObjects[j].name == "currentEnergyPanel")
                {
                    interfaceObjects[j].visible = true;
                }
            }

            // Re-enables every button on each draw. Only the energy check below can disable them
            // again, so the buttons are disabled only while that check fails.
            for (int j = 0; j < abilityButtons.Count; j++)
            {
                abilityButtons[j].buttonDisabled = false;
            }

            // Null when Update found no qualifying building. In that case the bar and its text
            // keep their last values.
            if (selectedProductionBuilding != null)
            {
                // The type info decides the mode: energy mode for a flagship module with an
                // ability button, countdown mode otherwise.
                UnitTypeInfo unitType = controller.controllerGame.LookupUnitTypeInfo(selectedProductionBuilding.typeOfObject);
                if (unitType.hasAbilityButton && unitType.isFlagshipModule)
                {
                    // A direct cast, so a type marked isFlagshipModule whose object is not a
                    // ShipBuildingModule would throw InvalidCastException here.
                    ShipBuildingModule tempModule = (ShipBuildingModule)selectedProductionBuilding;
                    // A module without an owner ship leaves the bar, its text and all buttons
                    // unchanged, and the buttons stay enabled.
                    if (tempModule.ownerCommandShip != null)
                    {
                        // The fill is the owner ship's energy as a fraction of its maximum, shared
                        // by the whole ship rather than held by the module.
                        unitChargeBar.percentDone = tempModule.ownerCommandShip.currentEnergy / tempModule.ownerCommandShip.maxEnergy;
                        // The energy fraction f is mapped to (f + 1) / 2 in the red and blue
                        // channels, with green at 0. An empty ship therefore shows 0.5 in red and
                        // blue, a half-full one 0.75, and a full one 1.0.
                        unitChargeBar.objectColor = new Color((tempModule.ownerCommandShip.currentEnergy / tempModule.ownerCommandShip.maxEnergy + 1.0f) * 0.5f, 0.0f, (tempModule.ownerCommandShip.currentEnergy / tempModule.ownerCommandShip.maxEnergy + 1.0f) * 0.5f);
                        // In energy mode the cover shows the raw current energy, not a time.
                        unitChargeBarCover.objectText = tempModule.ownerCommandShip.currentEnergy.ToString();
                        // The module's cost is compared with the ship's energy, and if it is
                        // strictly greater every ability button is disabled together. An exact
                        // match leaves them enabled.
                        if (tempModule.abilityModuleEnergyCost > tempModule.ownerCommandShip.currentEnergy)
                        {
                            for (int j = 0; j < abilityButtons.Count; j++)
                            {
                                abilityButtons[j].buttonDisabled = true;
                            }
                        }
                    }
                }
                else
                {
                    // The fill is 1 minus the countdown over the maximum time, so it rises from 0
                    // at the full countdown to 1 when the countdown reaches 0. For example, a
                    // countdown of 30 with a maximum of 120 gives 0.75.
                    unitChargeBar.percentDone = 1.0f - (selectedProductionBuilding.superWeaponCountdown / selectedProductionBuilding.superWeaponMaxTime);
                    // Restores the default orange, because energy mode may have left a purple
                    // colour on the bar.
                    unitChargeBar.objectColor = new Color(255, 128, 0);
                    // The countdown is truncated to whole seconds, and the variable named percent
                    // holds seconds from here on. For example, 125.7 becomes 125.
                    int percent = (int)selectedProductionBuilding.superWeaponCountdown;
                    int minute = 0;
                    string leadingZero = "";
                    // Repeated subtraction splits the seconds into minutes. For example, 125 gives
                    // minute 2 and percent 5.
                    while (percent >= 60)
                    {
                        percent -= 60;
                        minute++;
                    }
                    // Pads single-digit seconds, so 2 minutes 5 seconds prints as "2:05" rather
                    // than "2:5".
                    if (percent < 10)
                    {
                        leadingZero = "0";
                    }
                    // With minute 2, leadingZero "0" and percent 5, the text becomes "2:05".
                    // Minutes are not padded.
                    unitChargeBarCover.objectText = minute.ToString() + ":" + leadingZero + percent.ToString();
                }
            }

            // For each requested name, this finds the child with that name and places it in a
            // fixed slot of the list panel.
            for (int i = 0; i < unitData.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (interfaceObjects[j].name == unitData[i].type)
                    {
                        // A single-ability button takes the left slot: offset 0, 0 and size 0.30
                        // by 1.0. Only one such button is ever requested at a time, so no two
                        // overlap.
                        if (interfaceObjects[j].name == "SpeedBoost1" || interfaceObjects[j].name == "ShieldRecharge1" || interfaceObjects[j].name == "LaserGrid1Fire" || interfaceObjects[j].name == "PlasmaGun1Fire" || interfaceObjects[j].name == "ArtilleryGun1Fire" || interfaceObjects[j].name == "FighterBay1Fire" || interfaceObjects[j].name == "Shredder1Fire" || interfaceObjects[j].name == "FClusterMissile1B" || interfaceObjects[j].name == "ADamageBoost1" || interfaceObjects[j].name == "AArmorBoost1" || interfaceObjects[j].name == "ADamageDebuff1")
                        {
                            interfaceObjects[j].visible = true;
                            interfaceObjects[j].percentOffset.X = 0.0f;
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.30f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            // Set after changing the percent offset and size so that the new
                            // layout is applied. Without it the button would keep its old
                            // placement.
                            interfaceObjects[j].posNeedsUpdate = true;
                            // Clears the corner label, so the button shows no number.
                            for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            }
                        }
                        // The left superweapon button uses the same slot as the single abilities.
                        // For a "superLaser" this is Wide Beam, and for an "SSuperMissile" it is
                        // Cluster Missile.
                        if (interfaceObjects[j].name == "WideTarget" || interfaceObjects[j].name == "ClusterTarget")
                        {
                            interfaceObjects[j].visible = true;
                            interfaceObjects[j].percentOffset.X = 0.0f;
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.30f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                            for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            } 
                        }
                        // Rotate is smaller and centred: 0.40 plus half of 0.20 puts its centre at
                        // 0.5 across, and 0.166 plus half of 0.666 puts it at about 0.5 down.
                        if (interfaceObjects[j].name == "RotateTarget")
                        {
                            interfaceObjects[j].visible = true;
                            interfaceObjects[j].percentOffset.X = 0.40f;
                            interfaceObjects[j].percentOffset.Y = 0.166f;
                            interfaceObjects[j].percentDimensions.X = 0.20f;
                            interfaceObjects[j].percentDimensions.Y = 0.666f;
                            interfaceObjects[j].posNeedsUpdate = true;
                            for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            }
                        }
                        // The right slot starts at 0.70 and is 0.30 wide, so it ends at the list
                        // panel's right edge. It leaves a 0.10 gap on each side of the Rotate
                        // button.
                        if (interfaceObjects[j].name == "PlanetTarget" || interfaceObjects[j].name == "FTLTarget")
                        {
                            interfaceObjects[j].visible = true;
                            interfaceObjects[j].percentOffset.X = 0.70f;
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.30f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                            for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            } 
                        }
                    }
                }
            }
        }
    }
}
