/*
 * Builds fixed fleet compositions for three corporate AI factions, and the reward dialogues chosen
 * per faction. Each fleet makeup method walks a fixed, ordered list of unit types. It gives each
 * type a share of the fleet, chosen by whether the tech level is at most 2. It turns that share
 * into a unit count against a supply budget, or into a percentage. GetBattleRewardForFaction
 * matches the faction string and hands every argument to one builder. That builder returns a
 * dialogue whose single option grants credits, ore, units or an escort quest. The shipyard and
 * tech corp builders size unit rewards through GetDefaultFleetMakeup and give each unit a new id.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier 
{
	public partial class CampaignNodeData {
		
		/// <summary>
		/// Return a bunch of unit types for this faction, taking into accounting the credit cost of each unit and the amount of credit supply the player has to make up an AI faction
		/// </summary>		
		public List<CampaignFleetMakeup> GetMiningCorpFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed) {
			// Returns one CampaignFleetMakeup per listed type, five here, in a fixed order. A type
			// is listed whether or not it ends up with any units, so callers can rely on positions
			// but must check number or percent.
			List<CampaignFleetMakeup> toReturn = new List<CampaignFleetMakeup>();
			CampaignFleetMakeup newCampaignFleet = new CampaignFleetMakeup();
			// This placeholder is replaced by every lookup before it is read. The steps below read
			// only baseCostCreditsCampaign from it.
			UnitTypeInfo unit = new UnitTypeInfo();
			// Share of the fleet one type may take; every step sets it before use. In each tech
			// branch of this method the five shares add up to 1.0: 0.3+0.3+0.2+0.2+0 and
			// 0.1+0.2+0.3+0.2+0.2. Raising one share without lowering another makes the fleet
			// overshoot its budget or percentage total.
			float maximumSupplyFromOneUnitType = 1;
			// Running total of supply spent by types already counted. Only the supply-limited
			// branch adds to it, and it gates whether later types get sized at all.
			int supplyUsedSoFar = 0;
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "fighterGroup";
			// Throughout these methods, one unit's supply cost is taken as baseCostCreditsCampaign
			// * 0.1. A type costing 200 credits therefore uses 20 supply per unit.
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			// Tech level 2 or below takes the first share. Any higher value takes the second.
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			// A type is sized only while the running total is below the limit plus one unit of
			// this type's supply, truncated to int. If the gate fails in supply-limited mode,
			// neither number nor percent is set for the type. With a limit of 100 and a unit
			// supply of 20, a type is skipped once 120 or more has been used.
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				// The count divides the share of the whole limit, not of what is left, by one
				// unit's supply and truncates. Example: limit 100, cost 200 (supply 20) and share
				// 0.3 give 100/20*0.3 = 1.5, so 1 unit.
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				// When truncation leaves zero, rounding up still grants a unit if the total is
				// under the limit plus a quarter of one unit. Example: limit 30, supply 20 and
				// share 0.3 give 0.45, which truncates to 0 but rounds up to 1. A share of 0 stays
				// at 0, because the ceiling of 0 is 0.
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				// Adds the supply this type actually uses, truncated to int, so the next type's
				// gate sees it. One unit at supply 20 raises the total by 20.
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				// Without a supply limit the share is scaled by the multiplier instead. A
				// multiplier of 1.5 and a share of 0.3 give a percent of 0.45. A supply-limited
				// call never reaches this line, even when its gate failed.
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			// Added in every mode, so list positions stay the same whatever the tech level or
			// budget.
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			// Same sizing steps as the first type. Heavy fighters take 0.3 at tech 2 or below and
			// 0.2 above.
			newCampaignFleet.type = "heavyFighterGroup";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			// The gate uses this type's own supply cost, so an expensive type can be skipped where
			// a cheaper one before it was not.
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			// Share rises with tech: 0.2 at tech 2 or below, 0.3 above.
			newCampaignFleet.type = "frigate1Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate3Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			// Both branches give 0.2, so this type's share does not depend on tech level.
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate5Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// At tech 2 or below the share is 0. This type is then listed with a count or
				// percent of 0 whenever its branch runs. Above tech 2 it takes 0.2.
				maximumSupplyFromOneUnitType = 0.0f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			
			
			// Always five entries, in the order fighter, heavy fighter, frigate1, frigate3,
			// frigate5.
			return toReturn;
		}
		
		/// <summary>
		/// Return a bunch of unit types for this faction, taking into accounting the credit cost of each unit and the amount of credit supply the player has to make up an AI faction
		/// </summary>		
		public List<CampaignFleetMakeup> GetShippingCorpFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed) {
			// Same per-type sizing as the mining makeup, over seven types. supplyUsedSoFar carries
			// across all seven, so types listed earlier are counted before the budget gate can
			// skip later ones.
			List<CampaignFleetMakeup> toReturn = new List<CampaignFleetMakeup>();
			CampaignFleetMakeup newCampaignFleet = new CampaignFleetMakeup();
			UnitTypeInfo unit = new UnitTypeInfo();
			// Shares in this method also add up to 1.0 per branch. At tech 2 or below:
			// 0.2+0.3+0+0.2+0.3+0+0. Above tech 2: 0.1+0.1+0.1+0.3+0.1+0.1+0.2.
			float maximumSupplyFromOneUnitType = 1;
			int supplyUsedSoFar = 0;
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "fighterGroup";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "heavyFighterGroup";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			// Heavy fighters drop from 0.3 to 0.1 as tech rises above 2.
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "advancedFighterGroup1";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// Share 0 at tech 2 or below, so advanced fighters only gain units or percent
				// above tech 2.
				maximumSupplyFromOneUnitType = 0.0f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate1Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			// Same gate as the other steps. Frigate1 is the largest share above tech 2, at 0.3.
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate4Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			// Frigate4 falls from 0.3 to 0.1 when tech rises above 2.
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate3Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// Frigate3 takes nothing at tech 2 or below and 0.1 above.
				maximumSupplyFromOneUnitType = 0.0f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate2Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// Frigate2 is also zero at tech 2 or below and takes 0.2 above. Being last, it is
				// the type most likely to be skipped by the budget gate.
				maximumSupplyFromOneUnitType = 0.0f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			
			
			
			// Always seven entries, in the order they were added above.
			return toReturn;
		}
		
		/// <summary>
		/// Return a bunch of unit types for this faction, taking into accounting the credit cost of each unit and the amount of credit supply the player has to make up an AI faction
		/// </summary>		
		public List<CampaignFleetMakeup> GetTechCorpFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed) {
			// Four types, sized with the same steps as the other makeups. This list starts with a
			// frigate type, so that type is measured first against the supply budget.
			List<CampaignFleetMakeup> toReturn = new List<CampaignFleetMakeup>();
			CampaignFleetMakeup newCampaignFleet = new CampaignFleetMakeup();
			UnitTypeInfo unit = new UnitTypeInfo();
			// Shares add up to 1.0 per branch. At tech 2 or below: 0.3+0.3+0.4+0. Above tech 2:
			// 0.4+0.2+0.1+0.3.
			float maximumSupplyFromOneUnitType = 1;
			int supplyUsedSoFar = 0;
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate2Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.4f;
			}
			// First step, so supplyUsedSoFar is still 0. The gate passes whenever the limit plus
			// one unit's supply is above 0.
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "advancedFighterGroup1";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// Advanced fighters are present at both tech levels here: 0.3 at tech 2 or below,
				// 0.2 above.
				maximumSupplyFromOneUnitType = 0.3f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.2f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate3Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			// Frigate3 holds the largest share at tech 2 or below (0.4) and drops to 0.1 above.
			if (inTechLevel <= 2) {
				maximumSupplyFromOneUnitType = 0.4f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.1f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			newCampaignFleet = new CampaignFleetMakeup();
			newCampaignFleet.type = "frigate5Group";
			unit = inGame.LookupUnitTypeInfo(newCampaignFleet.type);
			if (inTechLevel <= 2) {
				// Frigate5 gets units or percent only above tech 2, where it takes 0.3.
				maximumSupplyFromOneUnitType = 0.0f;
			}
			else {
				maximumSupplyFromOneUnitType = 0.3f;
			}
			if (inIsSupplyLimited && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f)) {
				newCampaignFleet.number = (int)(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);	
				if (newCampaignFleet.number == 0 && supplyUsedSoFar < inSupplyLimit + (int)(unit.baseCostCreditsCampaign * 0.1f * 0.25f)) {
					newCampaignFleet.number = (int)Math.Ceiling(((float)inSupplyLimit / ((float)unit.baseCostCreditsCampaign * 0.1f)) * maximumSupplyFromOneUnitType);
				}
				supplyUsedSoFar += (int)(newCampaignFleet.number * (unit.baseCostCreditsCampaign * 0.1f));
			}
			else if (!inIsSupplyLimited) {
				newCampaignFleet.percent = inPercentMultiplier * maximumSupplyFromOneUnitType;
			}
			toReturn.Add(newCampaignFleet);
			
			
			// Always four entries.
			return toReturn;
		}
	
		/// <summary>
		/// Dispatches on an exact, case-sensitive match of the faction name. An unmatched name
		/// returns the freshly constructed CampaignDialogueData from the first line. The checks are
		/// separate ifs, but the strings all differ, so at most one builder runs. Every argument is
		/// forwarded unchanged, including inFaction, which the fire hawks and corp builders pass on
		/// to GetDefaultFleetMakeup.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForFaction(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			if (inFaction == "fire hawks") {
				toReturn = GetBattleRewardForFireHawks(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "corsair's bastion") {
				toReturn = GetBattleRewardForCorsairsBastion(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "wreckers league") {
				toReturn = GetBattleRewardForWreckersLeague(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "alpha exiles") {
				toReturn = GetBattleRewardForAlphaExiles(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "robotic mining corp") {
				toReturn = GetBattleRewardForMiningCorp(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "shipyard corp") {
				toReturn = GetBattleRewardForShipyardCorp(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			if (inFaction == "tech corp") {
				toReturn = GetBattleRewardForTechCorp(inGame, inFaction, inRewardSupply, inRewardOre, inRewardCredits, inEscortTurns, inTechLevel, inSeed, inResultType, inNextScreen);
			}
			return toReturn;
		}
		
		
		/// <summary>
		/// Builds an escort quest instead of a resource reward. The single Continue option carries
		/// a quest whose fleet accompanies the player for inEscortTurns turns. The quest holds its
		/// own won and lost screens.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForFireHawks(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue
			toReturn.eventDescription = "Thanks for helping us out back there. As a way of showing our appreciation, we'll send along a fighter escort for the next " + inEscortTurns + " sectors.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			
			//setup escort quest
			CampaignQuest newCampaignQuest = new CampaignQuest();
			// The title combines "quest3_" with this node's index. The objective below stores the
			// same title as parentQuest, so the title must be set before the objective is built.
			newCampaignQuest.title = "quest3_" + index;
			newCampaignQuest.description = "Pirate escort fleet " + inEscortTurns + " turns";
			CampaignQuestObjective newCampaignQuestObjective = new CampaignQuestObjective();
			newCampaignQuestObjective.parentQuest = newCampaignQuest.title;
			// The objective counts down inEscortTurns turns. failIfFleetDestroyed ties failure of
			// the quest to losing the escort fleet.
			newCampaignQuestObjective.type = "underTurnCount";
			newCampaignQuestObjective.turnCount = inEscortTurns;
			newCampaignQuestObjective.failIfFleetDestroyed = true;
			newCampaignQuest.objectives.Add(newCampaignQuestObjective);
			CampaignFleetData newCampaignFleet = new CampaignFleetData();
			// Owner and faction are separate fields here: the fleet is owned by "fire hawks" but
			// uses the "union" faction, on team 1 in yellow.
			newCampaignFleet.owner = "fire hawks";
			newCampaignFleet.faction = "union";
			newCampaignFleet.campaignRushOverride = true;
			newCampaignFleet.color = Color.Yellow;
			newCampaignFleet.team = 1;
			newCampaignFleet.hasFleetPortal = true;
			//quest fleets are static
			newCampaignFleet.useNormalBehaviors = false;
			//keep quest fleets from building units
			newCampaignFleet.productionEnabled = false;
			// Both aggression and confrontation are given a floor of 20.
			newCampaignFleet.minimumAggression = 20;
			newCampaignFleet.minimumConfrontation = 20;
			// The escort's makeup is requested with twice the reward supply; a reward supply of 40
			// is passed as 80. The same seed goes along with it.
			newCampaignFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, inFaction, true, inRewardSupply * 2, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
			// SetupEscortFleet is handed the campaign's modifiedCurrentTurn. Its return value,
			// rather than the local built above, is what goes into escortingPlayers.
			newCampaignFleet = SetupEscortFleet(inGame, inGame.campaignData.modifiedCurrentTurn, newCampaignFleet);			
			newCampaignQuest.escortingPlayers.Add(newCampaignFleet);
			
				
			CampaignDialogueData newFireHawkDialogueWon = new CampaignDialogueData();
			newFireHawkDialogueWon.eventDescription = "Escort Complete";
			newFireHawkDialogueWon.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]"; 	
			CampaignDialogueOption newFireHawkDialogueOptionWon = new CampaignDialogueOption();
			newFireHawkDialogueOptionWon.optionText = "1. Continue";
			newFireHawkDialogueOptionWon.resultType = "continue";
			newFireHawkDialogueWon.dialogueOptions.Add(newFireHawkDialogueOptionWon);
			// The won screen always ends with a plain continue, whatever the caller asked for.
			newCampaignQuest.dialogueScreensWon.Add(newFireHawkDialogueWon);
			
			CampaignDialogueData newFireHawkDialogueLost = new CampaignDialogueData();
			newFireHawkDialogueLost.eventDescription = "Escort Fleet has been Destroyed";
			newFireHawkDialogueLost.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]"; 	
			CampaignDialogueOption newFireHawkDialogueOptionLost = new CampaignDialogueOption();
			newFireHawkDialogueOptionLost.optionText = "1. Continue";
			// Only the lost screen uses the caller's result type. Just "changeScreen" adds a
			// next-screen entry for inNextScreen; any other result type carries no next screen.
			newFireHawkDialogueOptionLost.resultType = inResultType;
			if (inResultType == "changeScreen") {
				newFireHawkDialogueOptionLost.possibleNextScreens.Add(new CampaignPossibleNextScreen(inNextScreen, 1.0f));
			}
			newFireHawkDialogueLost.dialogueOptions.Add(newFireHawkDialogueOptionLost);
			newCampaignQuest.dialogueScreensLost.Add(newFireHawkDialogueLost);					
			
			//give the player the quest	
			newOption.questsToGive.Add(newCampaignQuest);
			
			// The option is attached only after the quest has been fully built and added to it.
			toReturn.dialogueOptions.Add(newOption);
			
			return toReturn;
		}
		
		/// <summary>
		/// Grants inRewardCredits and inRewardOre unchanged. The option text shows the same two
		/// numbers.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForCorsairsBastion(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue
			toReturn.eventDescription = "Thanks for joining our side. As a reward, please accept these resources.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			// The text is built from the same values assigned to creditsToGive and oreToGive just
			// below, so both must change together.
			newOption.optionText = "1. Accept Reward: " + inRewardCredits + " credits " + inRewardOre + " ore";
			newOption.resultType = "continue";
			newOption.creditsToGive = inRewardCredits;
			newOption.oreToGive = inRewardOre;
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}
		
				
		/// <summary>
		/// Converts the whole reward to ore, with credits counted double. Credits 50 and ore 30
		/// give 50*2+30 = 130 ore and no credits.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForWreckersLeague(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue			
			toReturn = new CampaignDialogueData();
			toReturn.eventDescription = "There's plenty of scrap now that the battle is over. Here, take your share, use it to repair those ships of yours first chance you get, before they fall apart too.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			// The displayed amount repeats the expression assigned to oreToGive. Editing one
			// without the other makes the text disagree with what is granted.
			newOption.optionText = "1. Accept Reward: " + ((inRewardCredits * 2) + inRewardOre) + " Ore";
			newOption.resultType = "continue";
			newOption.oreToGive = (inRewardCredits * 2) + inRewardOre;
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}
			
		/// <summary>
		/// Converts the whole reward to credits, halving ore by integer division. Credits 50 and
		/// ore 31 give 50+15 = 65 credits.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForAlphaExiles(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue			
			toReturn = new CampaignDialogueData();
			toReturn.eventDescription = "You have done well to aid us. The Alpha Exiles will transfer a generous sum of credits as compensation for your assistance.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			// The displayed sum and creditsToGive use the same expression and have to be kept in
			// step.
			newOption.optionText = "1. Accept Reward: " + (inRewardCredits + (inRewardOre / 2)) + " Credits";
			newOption.resultType = "continue";
			newOption.creditsToGive = (inRewardCredits + (inRewardOre / 2));
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}	
		
		/// <summary>
		/// Same ore conversion as the wreckers reward: credits 20 and ore 10 give 50 ore. Only the
		/// text and image differ.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForMiningCorp(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue			
			toReturn = new CampaignDialogueData();
			toReturn.eventDescription = "Skirmish successful. Ore will be transferred to your storage bays.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Accept Reward: " + ((inRewardCredits * 2) + inRewardOre) + " Ore";
			newOption.resultType = "continue";
			newOption.oreToGive = (inRewardCredits * 2) + inRewardOre;
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}
			
		/// <summary>
		/// Grants ships instead of resources. Three-quarters of the reward supply, truncated, is
		/// the budget handed to GetDefaultFleetMakeup; 100 becomes 75 and 10 becomes 7.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForShipyardCorp(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue			
			toReturn = new CampaignDialogueData();
			toReturn.eventDescription = "Thanks for joining our side. As a reward, please accept these ships.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Accept Reward: ";
			newOption.resultType = "continue";
	
			List<CampaignFleetMakeup> toAdd = new List<CampaignFleetMakeup>();
			toAdd = GetDefaultFleetMakeup(inGame, inFaction, true, (int)((float)inRewardSupply * 0.75f), 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
			int count = 0;
			// Each makeup entry with a positive number expands into that many units. Entries with
			// a count of zero or less add nothing, neither units nor a description line.
			for (int i = 0; i < toAdd.Count; i++) {
				if (toAdd[i].number > 0) {
					CampaignFleetUnit newUnit = new CampaignFleetUnit();
					// Looked up once per type and reused for every unit of that type. Its
					// maxHealth and realName are both read below.
					UnitTypeInfo unit = inGame.LookupUnitTypeInfo(toAdd[i].type);
					for (int j = 0; j < toAdd[i].number; j++) {
						newUnit = new CampaignFleetUnit();
						newUnit.type = toAdd[i].type;
						// Each granted unit starts at the type's full health.
						newUnit.currentHealth = unit.maxHealth * 1.0f;
						// Every unit draws a new id from the game, so the id counter advances once
						// per unit granted.
						newUnit.id = inGame.NextNewCampaignUnitID();
						newOption.unitsToGive.Add(newUnit);
						count++;
					}
					// Appends one line per type to the dialogue text, for example a new line
					// holding the unit name and "x2".
					toReturn.eventDescription += "\n(" + unit.realName + " x" + toAdd[i].number + ") ";
				}				
			}
			// The option text ends with the total, so 2 fighters plus 1 frigate give "1. Accept
			// Reward: (3 Units)". A budget that yields no units shows "(0 Units)".
			newOption.optionText += "(" + count + " Units)";
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}	
		
		/// <summary>
		/// Built the same way as the shipyard reward, with the same description and image. Only the
		/// faction name passed to GetDefaultFleetMakeup differs, so the granted types follow that
		/// faction's makeup.
		/// </summary>
		public CampaignDialogueData GetBattleRewardForTechCorp(Game1 inGame, string inFaction, int inRewardSupply, int inRewardOre, int inRewardCredits, int inEscortTurns, int inTechLevel, int inSeed, string inResultType, int inNextScreen) {
			CampaignDialogueData toReturn = new CampaignDialogueData();
			//new dialogue			
			toReturn = new CampaignDialogueData();
			toReturn.eventDescription = "Thanks for joining our side. As a reward, please accept these ships.";
			toReturn.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]"; 	
			
			//options for new dialogue
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Accept Reward: ";
			newOption.resultType = "continue";
	
			List<CampaignFleetMakeup> toAdd = new List<CampaignFleetMakeup>();
			// Three-quarters of the reward supply, truncated, as in the shipyard reward; 50
			// becomes 37.
			toAdd = GetDefaultFleetMakeup(inGame, inFaction, true, (int)((float)inRewardSupply * 0.75f), 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
			int count = 0;
			for (int i = 0; i < toAdd.Count; i++) {
				if (toAdd[i].number > 0) {
					CampaignFleetUnit newUnit = new CampaignFleetUnit();
					UnitTypeInfo unit = inGame.LookupUnitTypeInfo(toAdd[i].type);
					for (int j = 0; j < toAdd[i].number; j++) {
						newUnit = new CampaignFleetUnit();
						newUnit.type = toAdd[i].type;
						newUnit.currentHealth = unit.maxHealth * 1.0f;
						// One new id per unit, taken in the order the units are added.
						newUnit.id = inGame.NextNewCampaignUnitID();
						newOption.unitsToGive.Add(newUnit);
						count++;
					}
					toReturn.eventDescription += "\n(" + unit.realName + " x" + toAdd[i].number + ") ";
				}				
			}
			// The unit count and the per-type lines in the description are built in the same loop,
			// so they always agree.
			newOption.optionText += "(" + count + " Units)";
			toReturn.dialogueOptions.Add(newOption);			
			
			return toReturn;
		}	
	}
}
