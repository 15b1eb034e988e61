/*
 * Shows construction progress for a selected base and the portrait of its type. Init builds the
 * child panels once: backgrounds, a progress bar inside a back panel, a shared description area,
 * and one hidden portrait button per base type. Update runs against the game's current selection
 * to set the progress bar fraction and decide whether the panel shows at all. DrawUnitsPanel then
 * groups the selection by typeOfObject and reveals the portrait buttons whose names match those
 * types, and on each one sets its count label, title and sell control.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class UnitsConstructionPanel : InterfaceObject
    {
        /// <summary>
        /// Filled in by Init and read by Update, which writes its percentDone every frame while a
        /// selected object is being built.
        /// </summary>
        private InterfaceProgressBar progressBarPanel = new InterfaceProgressBar();
        /// <summary>
        /// Children are added to interfaceObjects in drawing order, so the backgrounds come first
        /// and the portrait buttons last, on top of them.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel posPanel;
            InterfacePanel backPanel;

            //Units background Int 0
            posPanel = new InterfacePanel();
            // Full-size dark backdrop (offset 0,0, size 1,1) that covers the whole panel area.
            posPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            posPanel.visible = true;
            posPanel.alpha = 1f;
            interfaceObjects.Add(posPanel);

            //Progress Bar Back
            backPanel = new InterfacePanel();
            // The back panel and the bar are offset slightly from each other (0.34/0.55 vs
            // 0.35/0.555, and 0.625/0.25 vs 0.605/0.24), so the back panel shows as a border
            // around the bar.
            backPanel.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh, 0.34, 0.55, 0.625, 0.25, "MM\\MenuPanel2", this, currentController);
            backPanel.visible = true;
            interfaceObjects.Add(backPanel);

            //Progress Bar Panel
            progressBarPanel = new InterfaceProgressBar();
            progressBarPanel.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh, 0.35, 0.555, 0.605, 0.24, "MM\\ProgressBar", this, currentController);
            progressBarPanel.visible = true;
            interfaceObjects.Add(progressBarPanel);

            InterfacePanel unitDescriptionBackground;

            //Unit Button Background
            posPanel = new InterfacePanel();
            // This panel and the next are identical and share the name "unitsBackground" with the
            // backdrop. DrawUnitsPanel shows children by name, so all three appear or hide
            // together.
            posPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 0.175, "MM\\MenuPanel3ExtraWide", this, currentController);
            posPanel.visible = true;
            interfaceObjects.Add(posPanel);

            //Unit Button Background
            posPanel = new InterfacePanel();
            posPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 0.175, "MM\\MenuPanel3ExtraWide", this, currentController);
            posPanel.visible = true;
            interfaceObjects.Add(posPanel);

            //Description Background
            posPanel = new InterfacePanel();
            posPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.23, 1, 0.725, "MM\\MenuPanel3", this, currentController);
            posPanel.visible = true;
            interfaceObjects.Add(posPanel);

            // Acts as the parent of every portrait's title label, and DrawUnitsPanel hides it when
            // the selection holds more than one type.
            unitDescriptionBackground = new InterfacePanel();
            unitDescriptionBackground.Init("Game", "unitDescriptionBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.23, 1, 0.725, "MM\\BlankPanel", this, currentController);
            unitDescriptionBackground.visible = true;
            unitDescriptionBackground.hasText = true;
            unitDescriptionBackground.fontSize *= 1.0f;
            // Starts as a single space, so the panel has text from the first frame.
            unitDescriptionBackground.objectText = " ";
            unitDescriptionBackground.textCentered = true;
            interfaceObjects.Add(unitDescriptionBackground);

            //Init Portrait Panels
            InitUnitPortrait("Game", "CBBlank", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "UnitP\\CBaseBPortrait", this, currentController, unitDescriptionBackground, "Base", "-Default Base", "-Provides a starting base during\nbattles\n\n-Can be upgraded to 1 of 4 presets");

            // The second argument becomes the button's name. DrawUnitsPanel compares that name
            // with each selected object's typeOfObject to pick the portrait to show.
            InitUnitPortrait("Game", "CBFortress", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "UnitP\\CBaseFPortrait", this, currentController, unitDescriptionBackground, "Fortress Base", "-Prebuilt Base", "-Provides a defensive base during\nbattles");

            InitUnitPortrait("Game", "CBShipyard", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "UnitP\\CBaseSPortrait", this, currentController, unitDescriptionBackground, "Shipyard Base", "-Prebuilt Base", "-Allows production of new fleets\n\n-Provides a base during battles");

            InitUnitPortrait("Game", "CBTrade", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "UnitP\\CBaseTPortrait", this, currentController, unitDescriptionBackground, "Trade Base", "-Prebuilt Base", "-Sends trade fleets to trade bases\n\n-Increases starting ore and credits\n\n-Provides a base during battles");

            InitUnitPortrait("Game", "CBResearch", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1, 1, "UnitP\\CBaseRPortrait", this, currentController, unitDescriptionBackground, "Research Base", "-Prebuilt Base", "-Increases maximum tech level by 1\n\n-Provides a base during battles");
        }

        /// <summary>
        /// Builds one hidden portrait button named currentName and gives it two text children: a
        /// count label and a title. The button is added to this panel last, so it follows
        /// everything Init has already added.
        /// </summary>
        public void InitUnitPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfacePanel posButton;

            InterfacePanel unitShip;

            posButton = new InterfacePanel();
            // Starts hidden. Only DrawUnitsPanel makes it visible, and only when a selected
            // object's type equals currentName.
            posButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, .13, .35, filename, this, currentController);
            posButton.visible = false;

            unitShip = new InterfacePanel();
            // Fills the lower-right quarter of the button (offset 0.5,0.5, size 0.5,0.5).
            // DrawUnitsPanel writes the number of grouped objects here, or blank for a single one.
            unitShip.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, .5, .5, .5, .5, "MM\\BlankPanel", posButton, currentController);
            unitShip.visible = true;
            unitShip.hasText = true;
            unitShip.fontSize *= 1.0f;
            unitShip.objectText = " ";
            unitShip.textCentered = true;
            unitShip.textCenteredVert = true;
            posButton.interfaceObjects.Add(unitShip);

            unitShip = new InterfacePanel();
            // Its parent argument is the shared description area, not the button, yet it is stored
            // in the button's child list. DrawUnitsPanel therefore finds it while walking that
            // button's children and shows or hides it with the portrait.
            unitShip.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, .31, 0, .63f, .25, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            unitShip.visible = false;
            unitShip.hasText = true;
            unitShip.fontSize *= .975f;
            unitShip.objectText = unitFullName;
            unitShip.textCentered = true;
            unitShip.textCenteredVert = true;
            // Gold-coloured title text.
            unitShip.textColor = new Color(237, 217, 127, 255);
            posButton.interfaceObjects.Add(unitShip);

            interfaceObjects.Add(posButton);
        }
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }
        /// <summary>
        /// Recomputes the panel's visibility each frame from the current selection before the base
        /// update runs.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool foundBuilding = false;
            int objIndex;

            // Any selected non-celestial object below 100 percent built marks a build in progress.
            // If several qualify, the bar ends up showing the last one in selection order.
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                objIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (objIndex != -1 && controller.controllerGame.ActiveObjects[objIndex].isCelestialBody == false)
                {
                    if (controller.controllerGame.ActiveObjects[objIndex].percentBuilt < 100)
                    {
                        foundBuilding = true;
                        // Converts a 0–100 percentage to a 0–1 fraction; for example, 45 becomes
                        // 0.45.
                        progressBarPanel.percentDone = (float)controller.controllerGame.ActiveObjects[objIndex].percentBuilt / 100.0f;
                    }
                }
            }

            // A second pass cancels the result if any selected object is exactly 100 percent
            // built, celestial or not. Selecting a finished object together with one under
            // construction therefore hides the panel.
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                objIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                // Objects that FindObjectWithIndex cannot resolve (-1) are skipped here and in the
                // first pass.
                if (objIndex != -1 && controller.controllerGame.ActiveObjects[objIndex].percentBuilt == 100)
                {
                    foundBuilding = false;
                }
            }
            visible = false;
            if (foundBuilding == true)
            {
                visible = true;
            }

            base.Update(mX, mY, mL, mR);
        }
        /// <summary>
        /// Runs in three stages: group the selection into type entries, set which named children
        /// are visible, then place and fill the portrait button for each entry.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            List<UnitsPanelTypeData> unitTypes = new List<UnitsPanelTypeData>();
            UnitsPanelTypeData posData;

            int objIndex;
            bool alreadyAdded;
            float totalMaxHealth = 0;
            float totalCurrentHealth = 0;

            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                objIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (objIndex != -1)
                {
                    alreadyAdded = false;
                    for (int j = 0; j < unitTypes.Count; j++)
                    {
                        // An entry absorbs an object only when the type matches and that object is
                        // still under construction. For example, two unfinished CBTrade objects
                        // produce one entry with num 2, while a finished object always adds a new
                        // entry.
                        if (game.ActiveObjects[objIndex].typeOfObject == unitTypes[j].type &&
                            game.ActiveObjects[objIndex].percentBuilt < 100)
                        {
                            alreadyAdded = true;
                            unitTypes[j].num++;
                        }
                    }
                    if (!alreadyAdded)
                    {
                        posData = new UnitsPanelTypeData();
                        posData.type = game.ActiveObjects[objIndex].typeOfObject;
                        posData.num = 1;
                        // Only objects flagged isBuilding are marked sellable. The flag is checked
                        // later, when deciding whether unitSell shows.
                        if (game.ActiveObjects[objIndex].isBuilding == true)
                        {
                            posData.canSell = true;
                        }
                        unitTypes.Add(posData);
                    }
                }
            }
            // An empty or fully unresolved selection hides the whole panel.
            if (unitTypes.Count == 0)
            {
                visible = false;
            }
            else
            {
                visible = true;
            }
            // Every child is hidden first, and then only the listed names are shown again.
            // Portrait buttons stay hidden unless the type loop below reveals them.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].visible = false;
                if (interfaceObjects[i].name == "unitsBackground" ||
                    interfaceObjects[i].name == "healthBarPanelBackground" ||
                    interfaceObjects[i].name == "unitDescription" ||
                    interfaceObjects[i].name == "unitDescriptionBackground" ||
                    interfaceObjects[i].name == "healthBarPanel" ||
                    interfaceObjects[i].name == "currentHealthPanel" ||
                    interfaceObjects[i].name == "energyBarPanelBackground" ||
                    interfaceObjects[i].name == "energyBarPanel" ||
                    interfaceObjects[i].name == "currentEnergyPanel" ||
                    interfaceObjects[i].name == "unitSell"||
                    interfaceObjects[i].name == "progressBarBackPanel" ||
                    interfaceObjects[i].name == "unitProgressBarPanel")
                {
                    interfaceObjects[i].visible = true;
                }
                // With several types selected, the shared description area is hidden, since one
                // description would not fit all of them.
                if (interfaceObjects[i].name == "unitDescriptionBackground" &&
                    unitTypes.Count > 1)
                {
                    interfaceObjects[i].visible = false;
                }
            }

            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                objIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (objIndex != -1)
                {
                    totalMaxHealth += game.ActiveObjects[objIndex].maxHealth;
                    totalCurrentHealth += game.ActiveObjects[objIndex].currentHealth;
                }
            }
            // Matches each entry's type string against the names of the direct children, which are
            // the portrait button names set by InitUnitPortrait.
            for (int i = 0; i < unitTypes.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (unitTypes[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;

                        // Every matched portrait is placed in the same slot at the left of the
                        // panel.
                        interfaceObjects[j].percentOffset.X = 0.039f;
                        interfaceObjects[j].percentOffset.Y = 0.235f;
                        interfaceObjects[j].percentDimensions.X = 0.275f;
                        interfaceObjects[j].percentDimensions.Y = 0.72f;

                        // Tells the layout to recompute the button's position from the new
                        // percentages. Without it, the old geometry from Init would stay.
                        interfaceObjects[j].posNeedsUpdate = true;
                        interfaceObjects[j].buttonDisabled = false;
                        // The button is clickable but gets no mouse-over behaviour.
                        interfaceObjects[j].mouseOverDisabled = true;
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                // A count of 1 shows no number; only groups of two or more display
                                // their count.
                                if (unitTypes[i].num > 1)
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = unitTypes[i].num.ToString();
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            }
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitTitle" ||
                                interfaceObjects[j].interfaceObjects[k].name == "unitDescription")
                            {
                                if (unitTypes.Count > 1)
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = false;
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = true;
                                }
                            }
                            // The sell control shows only when exactly one type is selected and
                            // that type came from a building.
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitSell")
                            {
                                if (unitTypes.Count > 1)
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = false;
                                }
                                else if (unitTypes[i].canSell == true)
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = true;
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
