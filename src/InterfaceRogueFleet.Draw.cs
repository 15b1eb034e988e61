/*
 * Draw only passes on to the base class; the rest of this part declares interface state. That
 * state covers panels for the flashing move and battle prompts and the armada warning text, and
 * bars for each player's total and army. It also covers the fleet marker's movement and map
 * position, current and previous map nodes, trail panels, map node buttons, quest marker size, and
 * armada growth figures. The pulse-direction fields start at 1, and the node indices start at -1
 * before any node is chosen.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /// <summary>
        /// Handles the drawing of the mouse over and the tooltip, as well as calls the children's draw functions.
        /// </summary>
        public override void Draw()
        {
            base.Draw();
        }

        InterfacePanel moveFlashingPanel = new InterfacePanel();
        InterfacePanel moveFlashingPanel2 = new InterfacePanel();
        InterfacePanel armadaWarningText = new InterfacePanel(); 
        InterfacePanel armadaWarningText2 = new InterfacePanel();

        int armadaPulseDir = 1;
        int armadaStartTurn = 7;
        float baseArmadaGrowthAmount = 0.5f;

        /// <summary>
        /// Starts equal to baseArmadaGrowthAmount (0.5), and armadaGrowthIncrease holds a step of
        /// 0.1.
        /// </summary>
        float armadaGrowthAmount = 0.5f;
        float armadaGrowthIncrease = 0.1f;
        
        
        /// <summary>
        /// The Battle Flashing animations prompting the player to initiate a battle
        /// </summary>
        InterfacePanel battleFlashingPanel = new InterfacePanel();
        InterfacePanel battleFlashingPanel2 = new InterfacePanel();
        InterfacePanel battleFlashingPanelS = new InterfacePanel();
        InterfacePanel battleFlashingPanelS2 = new InterfacePanel();
        InterfacePanel leftPlayerTotalBar = new InterfacePanel();
        InterfacePanel leftPlayerArmyBar = new InterfacePanel();
        InterfacePanel rightPlayerTotalBar = new InterfacePanel();
        InterfacePanel rightPlayerArmyBar = new InterfacePanel();


        public float moveTimer = 1;
        public Vector2 moveDirection = new Vector2(1, 0);
        public Vector2 fleetMarkerPos = new Vector2(0, 0);

        /// <summary>
        /// -1 means no node has been reached yet; previousNode uses the same value.
        /// </summary>
        public int currentNode = -1;
        public int previousNode = -1;

        public List<InterfacePanel> fleetTrail = new List<InterfacePanel>();

        /// <summary>
        /// The text "null" is used as a value here, not a null reference, so checks must compare
        /// against that literal; storeTypeVisible does the same.
        /// </summary>
        string enemyFactionInfoImageFile = "null";

        public int lastMapButtonDown = -1;

        private List<InterfaceToggleButton> mapNodes = new List<InterfaceToggleButton>();
        /// <summary>
        /// Works out to about (0.07875, 0.13094): each base size is multiplied by 1.05 and then
        /// 1.5.
        /// </summary>
        Vector2 mapNodeDimensions = (new Vector2(0.05f, 0.08313799f) * 1.05f)*1.5f;
        float fleetNodeScale = 1.4f;
        float alliedFleetNodeScale = 1f;
        int fleetNodePulseDir = 1;

        
        /// <summary>
        /// A struct, so assigning or passing one copies all five fields.
        /// </summary>
        public struct TechDataStruct
        {
            public string name;
            public string displayName;
            public string description;
            public string imagePath;
            public int chances;
        }

        private Vector2 questMarkerDimensions = new Vector2(1, 1);
        private int questMarkerPulseDir = 1;

        public InterfacePanel storeScrollMouseOverContainer = new InterfacePanel();
        private string storeTypeVisible = "null";
    }
}
