using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class InputController
    {
        //key and button state
        public Keys[] keysPressed = new Keys[0];
        public Keys[] lastKeysPressed = new Keys[0];
        public bool typing = false;
        public bool escapePressed = false;
        public bool escapeUp = true;
        public bool firstMouseSetup = false;
        public bool doubleClick = false;
        public bool actionIsLeftClick = false;
        public bool actionIsRightClick = false;
        public bool mouseLeftPrimedOverInterface = false;

        //selection
        public bool SelectAllCombatUnitsActive = false;
        public bool SelectAllOfTypeActive = false;
        public bool SelectAllUnitsActive = false;

        //orders
        public bool attackMoveActive = false;
        public bool attackMoveButtonDown = false;
        public bool setAttackMoveButtonUp = false;
        public bool queueMoveActive = false;
        public bool queueMoveButtonDown = false;
        public bool setQueueMoveButtonUp = false;
        public bool formationMoveActive = false;
        public bool formationMoveActiveLast = false;
        public bool formationMove2Active = false;
        public bool formationMoveButtonDown = false;
        public bool setFormationMoveButtonUp = false;
        public float setFormationMoveButtonTimer = 0;
        public bool setFormationMoveButtonTimerStarted = false;
        public bool rangeCirclesActive = false;
        public bool setRangeCirclesButtonUp = false;
        public bool repairButtonDown = false;
        public bool setRepairButtonUp = false;
        public bool sellButtonDown = false;
        public bool setSellButtonUp = false;
        public bool sellModuleButtonDown = false;
        public bool targetingAbilityActive = false;
        public bool groundTargetingAbilityActive = false;
        public float justPlacedAbilityTimer = 0;

        //control groups: taps counted for the double tap, and the time since the first tap
        public int countCG0 = 0;
        public int countCG1 = 0;
        public int countCG2 = 0;
        public int countCG3 = 0;
        public int countCG4 = 0;
        public int countCG5 = 0;
        public int countCG6 = 0;
        public int countCG7 = 0;
        public int countCG8 = 0;
        public int countCG9 = 0;
        public float timeCG0 = 0;
        public float timeCG1 = 0;
        public float timeCG2 = 0;
        public float timeCG3 = 0;
        public float timeCG4 = 0;
        public float timeCG5 = 0;
        public float timeCG6 = 0;
        public float timeCG7 = 0;
        public float timeCG8 = 0;
        public float timeCG9 = 0;

        //timers
        public float timeEdgeScrolling = 0;
        public float timeLeftMouseDown = 0;
        public float timeRightMouseDown = 0;
        public float timeMiddleMouseDown = 0;
        public float middleMouseCounter = 0;
        public float timeSinceLastVoiceEffect = 10;

        public Matrix unitWorld = Matrix.Identity;

        /// <summary>
        /// Puts the input state back to how a new game starts: no held keys, no order modes and no
        /// pending control group taps. Game1.Initialize calls it on the first start and after every
        /// return to the main menu.
        /// </summary>
        public void InitInput(Game1 game)
        {
            currentKeyState = Keyboard.GetState();
            keysPressed = new Keys[0];
            lastKeysPressed = new Keys[0];
            typing = false;
            escapePressed = false;
            escapeUp = true;
            firstMouseSetup = false;
            doubleClick = false;
            attackMoveActive = false;
            queueMoveActive = false;
            formationMoveActive = false;
            formationMoveActiveLast = false;
            formationMove2Active = false;
            rangeCirclesActive = false;
            repairButtonDown = false;
            sellButtonDown = false;
            sellModuleButtonDown = false;
            targetingAbilityActive = false;
            groundTargetingAbilityActive = false;
            setFormationMoveButtonTimer = 0;
            setFormationMoveButtonTimerStarted = false;
            countCG0 = countCG1 = countCG2 = countCG3 = countCG4 = 0;
            countCG5 = countCG6 = countCG7 = countCG8 = countCG9 = 0;
            timeSinceLastVoiceEffect = 10;
            mousedOverUnits.Clear();
            exemptFromMoveOrderAdd.Clear();
        }

        /// <summary>
        /// The voice line for a new selection. At most one line every two seconds, so box and
        /// group selections in quick succession do not stack voices.
        /// </summary>
        public void PlayVoiceEffectSelect(Game1 game, string inOrderType)
        {
            if (timeSinceLastVoiceEffect < 2)
            {
                return;
            }
            timeSinceLastVoiceEffect = 0;
            PlayVoiceEffectSelectCruiser(game, inOrderType);
        }

        /// <summary>
        /// The acknowledgement of a move, attack or formation order, at most one every two seconds.
        /// </summary>
        public void PlayVoiceEffectMove(Game1 game, string inOrderType)
        {
            if (timeSinceLastVoiceEffect < 2)
            {
                return;
            }
            timeSinceLastVoiceEffect = 0;
            game.soundController.PlaySoundEffect("Sounds\\VE\\M8\\Affirmative", game.cameraPosition, 0.65f, 0.0f, 11, true);
        }

        /// <summary>
        /// Adds a node the player dragged to the player's formation line, up to formationPoolLimit
        /// nodes.
        /// </summary>
        public void AddToFormationNodesPool(Game1 game, int playerIndex, FormationVector node)
        {
            PlayerData p = game.level1.players[playerIndex];
            if (p.formationNodesPool.Count < formationPoolLimit)
            {
                node.isActiveInPool = true;
                node.isPlayerAdded = true;
                p.formationNodesPool.Add(node);
            }
        }

        /// <summary>
        /// Inserts a node the game made (a midpoint or an extra point of the line) at index. These
        /// are not player added, so the next pass clears them and rebuilds from the dragged points.
        /// </summary>
        public void InsertInFormationNodesPool(Game1 game, PlayerData p, int index, FormationVector node)
        {
            if (p.formationNodesPool.Count < formationPoolLimit)
            {
                node.isActiveInPool = true;
                node.isPlayerAdded = false;
                p.formationNodesPool.Insert(index, node);
            }
        }

        /// <summary>
        /// The last active node of the player's formation line (the end of the drawn line).
        /// </summary>
        public FormationVector FindLastFormationNode(Game1 game, PlayerData p)
        {
            for (int i = p.formationNodesPool.Count - 1; i >= 0; i--)
            {
                if (p.formationNodesPool[i].isActiveInPool)
                {
                    return p.formationNodesPool[i];
                }
            }
            return p.formationNodesPool[p.formationNodesPool.Count - 1];
        }
    }
}
