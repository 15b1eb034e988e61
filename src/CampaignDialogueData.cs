using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    //campaign encounter choiceData.

    // An older CampaignDialogueData (type, imageFile, text, dialogueChoices) that nothing uses; the
    // one the game builds is in BuildingTradeStation.cs. It stays here, out of the build.
#if UNUSED_DUPLICATE
    [System.Xml.Serialization.XmlInclude(typeof(CampaignDialogueData))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignDialogueChoiceData))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignDialogueCheck))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignActorData))]

    [System.Xml.Serialization.XmlInclude(typeof(CampaignFleetActorData))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignFleetData))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignFleetUnitData))]
    [System.Xml.Serialization.XmlInclude(typeof(CampaignCargoData))]

    [Serializable()]
    public class CampaignDialogueData
    {
        public string type;
        public string imageFile = "";
        public string text;

        public List<CampaignDialogueChoiceData> dialogueChoices = new List<CampaignDialogueChoiceData>();

        public CampaignDialogueData()
        {
        }
    }
#endif

    [Serializable()]
    public class CampaignDialogueChoiceData
    {
        public string choiceText = "";
        public List<CampaignDialogueCheck> checks = new List<CampaignDialogueCheck>();
        public string success = "";
        public string failure = "";
        public int critBonus = 0;
        public string grantedItem = "";
        public List<CampaignDialogueCondition> choiceConditions = new List<CampaignDialogueCondition>();
        public List<CampaignDialogueCondition> matchConditions = new List<CampaignDialogueCondition>();

        public CampaignDialogueChoiceData()
        {
        }
    }

    [Serializable()]
    public class CampaignTradeData
    {
        public string type;
        /// <summary>
        /// These are plain serialized trade settings; the code shown does not read them.
        /// </summary>
        public bool constantCost = false;
        public float maxCost = 0;
        public int maxNumber = 0;
        public bool unlimitedNumber = true;
        public int minNumber = 1;

        public CampaignTradeData()
        {
        }
    }

    [Serializable()]
    public class CampaignDialogueCheck
    {
        public string type = "null";
        public int target = 0;
        public string description = "";

        public CampaignDialogueCheck()
        {
        }
    }

    [Serializable()]
    public class CampaignDialogueCondition
    {
        public string type = "null";
        public float oreToSpend;
        public float creditsToSpend;
        public List<string> unitsSold = new List<string>();

        public CampaignDialogueCondition()
        {
        }

        /// <summary>
        /// Returns true unless this condition's type finds a shortfall. Copies of both lists are
        /// taken so the matching does not change fleet data.
        /// </summary>
        public bool CheckIfSatisfied(InterfaceRogueFleet inInterfaceRF)
        {
            bool conditionSatisfied = true;

            //check value
            if (type == "spendOre" && oreToSpend > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.ore)
            {
                conditionSatisfied = false;
            }
            if (type == "spendCredits" && creditsToSpend > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits)
            {
                conditionSatisfied = false;
            }

            //check list
            if (type == "hasSoldUnits")
            {
                List<string> needToSell = new List<string>();
                for (int i = 0; i < unitsSold.Count; i++)
                {
                    needToSell.Add(unitsSold[i]);
                }
                List<string> haveUnitsCanSell = new List<string>();
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                {
                    haveUnitsCanSell.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].type);
                }

                // Multiset match: each required unit consumes one distinct sellable unit, and k =
                // -1 stops the inner loop after the first match. Example: needing ["A","A"] with
                // only one "A" available fails.
                for (int i = needToSell.Count - 1; i >= 0; i--)
                {
                    for (int k = haveUnitsCanSell.Count - 1; k >= 0; k--)
                    {
                        if (needToSell[i] == haveUnitsCanSell[k])
                        {
                            needToSell.RemoveAt(i);
                            haveUnitsCanSell.RemoveAt(k);
                            k = -1;
                        }
                    }
                }

                if (needToSell.Count == 0)
                {
                    conditionSatisfied = true;
                }
                else
                {
                    conditionSatisfied = false;
                }
            }

            return conditionSatisfied;
        }

        /// <summary>
        /// Spends without checking, so ore or credits can go negative unless CheckIfSatisfied
        /// passed first. "hasSoldUnits" changes nothing here.
        /// </summary>
        public void ApplyCondition(InterfaceRogueFleet inInterfaceRF)
        {
            if (type == "spendOre")
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.ore -= oreToSpend;
            }
            if (type == "spendCredits")
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits -= creditsToSpend;
            }
        }
    }
}
