using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds each unit type's stats, costs, portraits and descriptions.
    /// </summary>
    public class UnitTypeInfo
    {
        /// <summary>
        /// Shows whether the lookup matched a known type. The other fields keep their defaults when
        /// it did not.
        /// </summary>
        public bool foundType;
        public float maxHealth;
        public float maxShields;
        public float expGranted;
        public float maxExp;
        public float baseCostOre;
        public float baseCostCredits;
        public int numSelectionObjects;
        public float baseCostCreditsCampaign;
        public bool isBuilding;
        public bool isFlagshipModule;
        public bool isFlagshipWeapon;
        public bool usesGroundTarget;
        public bool hasAbilityButton;
        public bool isFighter;
        /// <summary>
        /// "null" here is a plain string, not a null reference, so reading these fields never
        /// returns null.
        /// </summary>
        public string selectionObjectType = "null";
        public string profileFileUp = "UnitP\\BlankPortrait";               //portrait
        public string profileFileDown = "UnitP\\PortraitButtonDown";        //clicked on portrait
        public string iconFile = "IB\\hexPSelectCommand";                   //in the upper left of the unit inspect box
        public Color scrollTextColor = new Color(200, 200, 255);
        public string shortDescription = " ";    //description of the type of ship or structure
        public string longDescription = " ";     //long description for upgrades
        public string type = "null";             //corvette, flagship, defense platform, etc
        public string realName = " ";
        /// <summary>
        /// 1.0 leaves the damage unchanged; higher values raise damage against that class.
        /// </summary>
        public float multiplierVSFighters = 1.0f; //ships that multiply the damage against fighters
        public float multiplierVSFrigates = 1.0f; //ships that multiply the damage against frigates

        /// <summary>
        /// Module numbers for CampaignUnitUpgrade.upgradeType on defense platforms and uCruiser1,
        /// the same numbers as CampaignUpgradeType (upgradeWith in GameObject.UpgradeWeaponNode).
        /// </summary>
        public enum unitUpgradeType
        {
            armor = 1,
            weapons = 2,
            engineer = 3,
            baseSpeed = 4,
            mining = 7
        }
    }
}
