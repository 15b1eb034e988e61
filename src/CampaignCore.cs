/*
 * Serializable campaign records: an in-progress unit upgrade with a field-by-field copy method,
 * and a named faction's relationship change.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class CampaignUnitUpgrade
    {
        public int upgradeType;
        public int nodeIndex;
        public float percentDone;

        /// <summary>
        /// Returns a new instance with all three fields copied; they are value types, so the copy
        /// shares nothing with the original.
        /// </summary>
        public CampaignUnitUpgrade CopyObject()
        {
            CampaignUnitUpgrade obj = new CampaignUnitUpgrade();
            obj.upgradeType         = upgradeType;
            obj.nodeIndex           = nodeIndex    ;
            obj.percentDone         = percentDone  ;

            return obj;
        }
    }

    [Serializable]
    public class CampaignFactionAffect
    {
        /// <summary>
        /// Defaults to the text "null", not a null reference.
        /// </summary>
        public string factionName = "null";
        public float relationshipChange;
    }
}
