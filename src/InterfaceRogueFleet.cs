/*
 * Declares the state of a partial class derived from InterfaceObject: integer counters, flags and
 * floats for timing and animation, plus private and public references to panels, buttons, toggle
 * panels, scroll panels, and store and result screens.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Steamworks;
using Color = Microsoft.Xna.Framework.Color;
using Double = System.Double;
using Int32 = System.Int32;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Single = System.Single;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /// <summary>
        /// No field here has an initializer, so this counter starts at 0 and moveToNewZone starts
        /// false until assigned.
        /// </summary>
        private int framesBattlePanelDisplayed;
        private bool moveToNewZone;

        /// <summary>
        /// Starts false, like every bool field in this class.
        /// </summary>
        private bool dialogueNumKeyDown;

        //atlas interface
        private InterfacePanel flagshipHealthBar, flagshipSpeedBar, flagshipEnergyBar, flagshipHealth, flagshipSpeed,
            flagshipEnergy, flagshipBuildings, flagshipWeapons, flagshipTitle;

        /// <summary>
        /// Like every reference field here, this starts null until assigned, so any read before
        /// then must allow for null.
        /// </summary>
        private InterfaceButton flagshipSetupButton;
        private InterfacePanel empireArmadaCircleInner, empireArmadaCircleOuter, empireArmadaCircleOuter2, empireArmadaCircleInner2;

        /// <summary>
        /// Both floats start at 0.
        /// </summary>
        private float armadaPulse;
        private float armadaCircleSize;

        //simulated fleet interface
        public InterfacePanel battlePanel;

        private bool tempLastRepairStorVisibility;
        /// <summary>
        /// Public, so code outside the class can read and change the choice and the key value; both
        /// start at 0.
        /// </summary>
        public int dialogueChoice;
        public int currentKeyDown;
        private InterfaceButton enterButton, continueSButton;
        private InterfacePanel continueSBack, continueSBack2;
        private InterfaceButton fakeEnterButton;
        private InterfacePanel noUnitsWarningPanel;
        private InterfaceButton cancelEnterBattle, moveButton;
        /// <summary>
        /// These public movement fields start as false and 0.
        /// </summary>
        public bool moveFleet;
        public float trailTimer;
        public bool startedMoving;
        public float moveSpeed;

        //map interface
        public InterfaceTogglePanel empireFleetsPanel, empireFleetsWarningPanel;

        /// <summary>
        /// Private, unlike the two public toggle panels declared just above.
        /// </summary>
        private InterfaceTogglePanel mapLinesPanel, mapLinesPanel2;

        //basic interface
        public InterfaceTogglePanel mapPanel;

        /// <summary>
        /// The declaration runs onto the next line, so trailPanel is also a private InterfacePanel.
        /// </summary>
        private InterfacePanel turnPanel, orePanel, creditsPanel, defeatMessage, alliedFleetMarker, fleetMarker, fleetPulse,
            trailPanel;

        /// <summary>
        /// Five public flags in one declaration, each starting false.
        /// </summary>
        public bool displayNodeDialogue, displayBattlePanel, displayQuestDialogue, displayFlagshipPanel, displayFactionInfo;
        public bool questMenuUpdated;

        //graphics
        private float alliedFleetOrbit, fleetNodePulse, questMarkerPulse, enemyFleetOrbit;

        /// <summary>
        /// Four public scroll panels, each null until assigned.
        /// </summary>
        public InterfaceScrollPanel fleetProductionScroll, questScroll, factionScroll, techScroll;
        /// <summary>
        /// All three containers are public InterfacePanel fields, since the declaration runs onto
        /// the next line.
        /// </summary>
        public InterfacePanel fleetProductionScrollMouseOverContainer, fleetLeftScrollMouseOverContainer,
            fleetRightScrollMouseOverContainer;

        private InterfacePanel nodeDialoguePanel;
        public InterfaceScrollPanel dialogueOptions;
        public InterfaceScrollPanel dialogueMessage;
        public InterfacePanel dialogueTitle;

        public InterfaceButton dialogueFactionInfo;
        private InterfacePanel questDialoguePanel;
        public InterfaceScrollPanel questDialogueOptions;
        public InterfaceScrollPanel questDialogueMessage;
        public InterfacePanel questDialogueTitle;

        private InterfacePanel factionInfoDialoguePanel;
        public InterfaceScrollPanel factionInfoDialogueMessage;
        public InterfacePanel factionInfoDialogueTitle;

        /// <summary>
        /// The two ship stores are private, while the repair store and battle results are public.
        /// </summary>
        private InterfaceShipStore1 shipStore;
        private InterfaceShipStore2 shipStore2;
        public InterfaceRepairStore1 repairStore;
        public InterfaceBattleResults battleResults;

        //regarding node
        private InterfaceFlagshipPanel flagshipPanel;
        /// <summary>
        /// The node title, recon scroll panel and visited panel are all private.
        /// </summary>
        private InterfacePanel nodeInfoTitle;
        private InterfaceScrollPanel nodeInfoRecon;
        private InterfacePanel nodeInfoVisited;

        //diplomacy screen
        private InterfacePanel leftPlayerTitle, rightPlayerTitle;
        /// <summary>
        /// The left and right lists share one declaration, so both are private scroll panels.
        /// </summary>
        private InterfaceScrollPanel leftCampaignFleetList, rightCampaignFleetList;

        private InterfacePanel leftUnitLimitPanel, unitLimitPanelText;
        private InterfacePanel leftUnitLimitPanel2, unitLimitPanelText2;

        /// <summary>
        /// The left and right groups mirror each other, with four strength panels declared for each
        /// side below.
        /// </summary>
        private InterfacePanel leftFleetStrengthsPanel, rightFleetStrengthsPanel;
        private InterfacePanel leftStrengthFighters, leftStrengthFrigates, leftStrengthVSFighters, leftStrengthVSFrigates;
        private InterfacePanel rightStrengthFighters, rightStrengthFrigates, rightStrengthVSFighters, rightStrengthVSFrigates;
    }
}
