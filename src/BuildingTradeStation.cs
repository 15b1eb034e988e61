/*
 * Defines a serializable record for one campaign dialogue screen and a trade station building
 * module. The record holds the screen's options, its buy and sell multipliers, its trade and
 * battle outcome lists, and its event and store text. InitDialogue fills the record from a type
 * string: each battle results variant tags it as "battleResults", and every branch adds one option
 * that either continues or changes to a given screen. The trade station sets its stats, models and
 * rally point, then runs the base module's initialization.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using System.Runtime.Serialization.Formatters.Binary;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Because the class is marked serializable, every type held in its lists must also be
    /// serializable for an instance to be written out.
    /// </summary>
    [Serializable()]
    public class CampaignDialogueData
    {

        public int index;
        /// <summary>
        /// The literal string "null" is the default tag, and the battle results branches of
        /// InitDialogue overwrite it with "battleResults".
        /// </summary>
        public String specialType = "null";

        public List<CampaignDialogueOption> dialogueOptions = new List<CampaignDialogueOption>();

        /// <summary>
        /// The default multipliers sit ten percent on either side of 1.0, at 0.9 to sell and 1.1 to
        /// buy.
        /// </summary>
        public float sellMultiplier = .9f;
        public float buyMultiplier = 1.1f;
        public List<CampaignTradeData> tradeData = new List<CampaignTradeData>();

        public List<CampaignBattleOutcome> battleOutcomes = new List<CampaignBattleOutcome>();

        /// <summary>
        /// InitDialogue appends to dialogueOptions rather than clearing it, so each call on the
        /// same object adds one more option.
        /// </summary>
        public void InitDialogue(Game1 inGame, int inSeed, String inType, int inNextScreen)
        {
            System.Random random = new System.Random(inSeed);

            CampaignDialogueOption cdata = new CampaignDialogueOption();

            if (inType == "battleResults1")
            {
                eventDescription = "";
                eventImageDescription = "";
                specialType = "battleResults";

                cdata = new CampaignDialogueOption();
                cdata.optionText = "1. Continue";
                cdata.resultType = "continue";
                dialogueOptions.Add(cdata);
            }
            else if (inType == "battleResultsStore1")
            {
                eventDescription = "";
                eventImageDescription = "";
                specialType = "battleResults";

                cdata = new CampaignDialogueOption();
                cdata.optionText = "1. Continue to Store";
                cdata.resultType = "changeScreen";
                // Only the store and message branches send the player to inNextScreen, and this is
                // the option's single possible next screen.
                cdata.possibleNextScreens.Add(new CampaignPossibleNextScreen(inNextScreen, 1));

                dialogueOptions.Add(cdata);
            }
            else if (inType == "battleResultsMessage1")
            {
                eventDescription = "";
                eventImageDescription = "";
                specialType = "battleResults";

                cdata = new CampaignDialogueOption();
                cdata.optionText = "1. Continue";
                cdata.resultType = "changeScreen";
                cdata.possibleNextScreens.Add(new CampaignPossibleNextScreen(inNextScreen, 1));
                dialogueOptions.Add(cdata);
            }
            else
            {
                // Any type not matched above keeps its current specialType and gets the string
                // "null" as its event text, together with a plain continue option.
                eventDescription = "null";
                eventImageDescription = "";
                cdata = new CampaignDialogueOption();
                cdata.optionText = "1. Continue";
                cdata.resultType = "continue";
                dialogueOptions.Add(cdata);
            }
        }


        public String eventDescription;
        public String eventImageDescription;

        public String storeDescription = "";
        public String storeImageDescription = "";
    }


    public class BuildingTradeStation : BuildingModule
    {

        /// <summary>
        /// Every stat is assigned before base.Initialize runs, so the base code sees the trade
        /// station's own values rather than defaults.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 20000;
            valueMetal = 15000;
            powerGenerated = 10;
            powerNeeded = 0;


            // The current power values start equal to the nominal ones, with 10 generated and none
            // needed.
            currentPowerGenerated = 10;
            currentPowerNeeded = 0;

            isColony = true;

            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\C\\empireTradePortColony");
            glassModel = content.Load<Model>("M\\C\\empireTradePortColonyGlass");

            maxHealth = 50000;
            currentHealth = 50000;
            speed = 1;

            size = 2.5f;

            modelRadius = 8000;

            selectionSize = .5f;
            healthBarSize = 1.5f;

            // The rally point is 50000 units along negative Z from where the station spawns, and
            // it also becomes the initial destination.
            rallyPoint = initPosition + new Vector3(0, 0, -50000f);

            typeOfObject = "tradeStation";


            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            float rotation = 0;
            for (int i = 0; i < 0; i++)
            {
                BuildingNode tempNode = new BuildingNode();

                rotation = (float)(Math.PI * 2f / 0 * i);
                Vector3 nodePosition = new Vector3(0, 0, 0);
                float orbitRadius = buildingRadius;

                Random random = new Random(game.RandomSeed());

                nodePosition.X = (float)(orbitRadius * Math.Cos(rotation));
                nodePosition.Y = 0;
                nodePosition.Z = (float)(orbitRadius * Math.Sin(rotation));
                nodePosition = nodePosition + position;
                tempNode.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0, rotation, 0));
                tempNode.nodeOwner = this;
                this.buildingNodes.Add(tempNode);
            }
        }

        /// <summary>
        /// Update and Draw add nothing of their own and pass straight through to the base module.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        public float currentMiningTime = 0;
        public float miningInterval = 5;

    }
}
