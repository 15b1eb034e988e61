/*
 * Builds one campaign node in which the player's flagship fights two enemy flagships on a wide
 * rectangular map, with an allied command-ship fleet nearby. NodeMiniBoss3Pirates fills fields of
 * the partial CampaignNodeData: the map settings, the player's pre-chosen units, three fleet
 * records, one intro dialogue screen with its battle outcomes and rewards, and a list of triggers.
 * Outcomes, dialogue options and triggers are linked only by string ids and owner names such as
 * "enemy1", "victoryConditions" and "1outpostDestroyed". Renaming one means renaming every
 * reference to it. Random picks come from new Random objects seeded by inGame.RandomSeed(), not
 * from inSeed.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
		/// <summary>
		/// Needs inGame.campaignData and its campaignFleetData to be set. inSeed is only passed on
		/// to InitDialogue and ChooseAbilityModuleToGive. chosenUnits is cleared, but enemyPlayers,
		/// alliesList, dialogueScreens and triggers are only appended to, so calling this twice on
		/// the same object leaves duplicate fleets, screens and triggers.
		/// </summary>
		public void NodeMiniBoss3Pirates(Game1 inGame, int inSeed)
		{
			levelTypeString = "campaignSkirmish";
			levelTypeString2 = "miniBoss3Pirates";
			// Width is twice the length (3000000 by 1500000). Every start point below uses X =
			// ±925000 and Z = ±500000, which puts the four fleets near the four corners of this
			// rectangle.
			levelSystemWidth = 3000000;
            levelSystemLength = 1500000; //has 300% bg
			levelType = 1; //0 is square map, 1 is rectangular map
			allowFlagship = true;
			allowCommandShip = false;
			allowEscortFleets = true;

			//below are for pirate souce node, make sure pirate pigeon max fleet size is covered
			hasLimitedSupplyAmount = true;
			// Supply is capped at 150 for this node because hasLimitedSupplyAmount is set above.
			limitedSupplyAmount = 150;

			hasCustomPortalPosition = true;
			// The player's portal is at the +X, +Z corner. Enemy1 starts straight across it on Z
			// at (925000, 0, -500000), and the ally starts across it on X at (-925000, 0, 500000).
			portalPosition = new Vector3(925000, 0, 500000);

			// The previous selection is cleared, so only the flagship and its attached modules are
			// pre-chosen. The player adds any escorts themselves.
			inGame.campaignData.chosenUnits.Clear();
			int j;
			for (j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
			{
				// A unit is taken if it is a flagship module that is attached, or if its type is
				// "flagship". A flagship module that is not attached to the flagship is skipped.
				if ((inGame.campaignData.campaignFleetData.fleetUnits[j].isFlagshipModule == true && inGame.campaignData.campaignFleetData.fleetUnits[j].isAttachedToFlagship == true) || inGame.campaignData.campaignFleetData.fleetUnits[j].type == "flagship")
				{
					//add all flagship units to chosen units
					inGame.campaignData.chosenUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[j].id);
				}
			}

			//enemy 1
			CampaignFleetData tempFleetData = new CampaignFleetData();
			// This owner string is reused by the battle option's enemiesList and by many trigger
			// selectors below. It must stay identical in all of them.
			tempFleetData.owner = "enemy1";
			tempFleetData.faction = "union";
			// Both enemies are on team 2 and the ally is on team 1.
			tempFleetData.team = 2;
			tempFleetData.color = Color.Red;
			tempFleetData.hasFleetPortal = false;
			tempFleetData.minimumConfrontation = 20;
			CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();

			// NextDouble returns a value in [0, 1). The value picks which loadout block below
			// enemy1's flagship receives.
			Random randTemp = new Random(inGame.RandomSeed());
			float randTemp2 = (float)randTemp.NextDouble();

			if (randTemp2 < 2.0f)
			{ 
				//boss with cluster missiles, shotgun and plasma units

				//1 flagship 100.0
				fleetMakeup = new CampaignFleetMakeup();
				fleetMakeup.type = "flagship";
				fleetMakeup.celestialBodyName = "Flagship 1";
				fleetMakeup.number = 1;
				fleetMakeup.startInPortal = false;
				fleetMakeup.hasSpecialStartPos = true;
				// This start point is repeated in the first boss-HP bar selector and in the
				// miniboss1Destroyed condition, each with radius 100000. Moving the flagship means
				// moving those positions too.
				fleetMakeup.specialStartPos = new Vector3(925000, 0, -500000);

				int i;
				// The loop runs once but adds two cluster-missile buildings, offset by +1000000
				// and -1000000 on Z. That gives 2 in total.
				for (i = 0; i < 1; i++)
				{
					//2 cluster missiles
					SubSystemBuilding building = new SubSystemBuilding();
					// "FClusterMissile1" is the unit type that the continuingMissileAttacks
					// trigger selects for enemy1's ability use. Renaming it here breaks that
					// trigger.
					building.type = "FClusterMissile1";
					building.isUnit = false;
					building.fModuleOffsets.Add(new Vector3(0, 0, 1000000));
					fleetMakeup.subSystemBuildings.Add(building);

					building = new SubSystemBuilding();
					building.type = "FClusterMissile1";
					building.isUnit = false;
					building.fModuleOffsets.Add(new Vector3(0, 0, -1000000));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				// Six separate armor buildings are added, all with the same offset.
				for (i = 0; i < 6; i++)
				{
					//6 armor
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FArmor1";
					building.isUnit = false;
					building.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				for (i = 0; i < 2; i++)
				{
					//2 shotgun
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FWShotgun1";
					// Weapon buildings are flagged isUnit = true, while cluster missiles, armor
					// and shipyards are flagged false.
					building.isUnit = true;
					building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				for (i = 0; i < 2; i++)
				{
					//2 plasma
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FWPlasma1";
					building.isUnit = true;
					building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				// The finished makeup is attached to enemy1's fleet only after all its buildings
				// are added.
				tempFleetData.fleetMakeup.Add(fleetMakeup);

				 
			}
			else if (randTemp2 < 0.66)
			{ 
				//boss with fighter shipyard, shotgun and plasma units

				//1 flagship 100.0
				fleetMakeup = new CampaignFleetMakeup();
				fleetMakeup.type = "flagship";
				fleetMakeup.celestialBodyName = "Flagship 1";
				fleetMakeup.number = 1;

				int i;
				for (i = 0; i < 1; i++)
				{
					//fighter shipyard
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FFighterShipyard1";
					building.isUnit = false;
					// The shipyard building carries two module offsets, not one like the other
					// buildings.
					building.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
					building.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				for (i = 0; i < 6; i++)
				{
					//6 armor
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FArmor1";
					building.isUnit = false;
					building.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				for (i = 0; i < 1; i++)
				{
					//1 shotgun
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FWShotgun1";
					building.isUnit = true;
					building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				for (i = 0; i < 1; i++)
				{
					//1 plasma
					SubSystemBuilding building = new SubSystemBuilding();
					building.type = "FWPlasma1";
					building.isUnit = true;
					building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
					fleetMakeup.subSystemBuildings.Add(building);
				}

				tempFleetData.fleetMakeup.Add(fleetMakeup);

			}

			// Enemy1 becomes the first entry this method adds to enemyPlayers.
			enemyPlayers.Add(tempFleetData);

			//enemy 2
			tempFleetData = new CampaignFleetData();
			tempFleetData.owner = "enemy2";
			tempFleetData.faction = "union";
			tempFleetData.team = 2;
			tempFleetData.color = Color.Red;
			tempFleetData.hasFleetPortal = false;
			tempFleetData.minimumConfrontation = 20;

			//1 flagship
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "flagship";
			fleetMakeup.celestialBodyName = "Flagship 1";
			fleetMakeup.number = 1;
			fleetMakeup.startInPortal = false;
			fleetMakeup.hasSpecialStartPos = true;
			// This mirrors enemy1's start on X. The same point is used by the second boss-HP bar
			// and by the miniboss2Destroyed condition.
			fleetMakeup.specialStartPos = new Vector3(-925000, 0, -500000);

			int k;
			for (k = 0; k < 1; k++)
			{
				//fighter shipyard
				SubSystemBuilding building = new SubSystemBuilding();
				// "FFighterShipyard1" owned by enemy2 is what the buildUnits trigger selects to
				// produce fighters and bombers.
				building.type = "FFighterShipyard1";
				building.isUnit = false;
				building.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
				building.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
				fleetMakeup.subSystemBuildings.Add(building);
			}

			// Enemy2 gets the same six armor buildings as enemy1, but only one shotgun and one
			// plasma weapon.
			for (k = 0; k < 6; k++)
			{
				//6 armor
				SubSystemBuilding building = new SubSystemBuilding();
				building.type = "FArmor1";
				building.isUnit = false;
				building.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
				fleetMakeup.subSystemBuildings.Add(building);
			}

			for (k = 0; k < 1; k++)
			{
				//1 shotgun
				SubSystemBuilding building = new SubSystemBuilding();
				building.type = "FWShotgun1";
				building.isUnit = true;
				building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
				fleetMakeup.subSystemBuildings.Add(building);
			}

			for (k = 0; k < 1; k++)
			{
				//1 plasma
				SubSystemBuilding building = new SubSystemBuilding();
				building.type = "FWPlasma1";
				building.isUnit = true;
				building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
				fleetMakeup.subSystemBuildings.Add(building);
			}

			tempFleetData.fleetMakeup.Add(fleetMakeup);

			//add enemy player data
			enemyPlayers.Add(tempFleetData);



			//playerN players

			//player2
			tempFleetData = new CampaignFleetData();
			// This is an ally on team 1. It is named in alliesList below and left out of the
			// battle option's enemiesList.
			tempFleetData.owner = "player2"; //first player stack is denoted by playerN
			tempFleetData.faction = "union";
			tempFleetData.color = Color.Green;
			tempFleetData.team = 1;
			tempFleetData.hasFleetPortal = false;
			tempFleetData.minimumConfrontation = 20;
			// Only this fleet sets minimumAggression. The two enemy fleets set only
			// minimumConfrontation.
			tempFleetData.minimumAggression = 10;

			//1 command ship 
			fleetMakeup = new CampaignFleetMakeup();
			// The command ship starts at the -X, +Z corner, on the same Z as the player's portal.
			fleetMakeup.type = "CommandShip";
			fleetMakeup.number = 1;
			fleetMakeup.startInPortal = false;
			fleetMakeup.hasSpecialStartPos = true;
			fleetMakeup.specialStartPos = new Vector3(-925000, 0, 500000);

			SubSystemBuilding subB = new SubSystemBuilding();
			// These three subsystem buildings get a type only. No offsets or isUnit flag are set,
			// unlike the flagship buildings.
			subB.type = "SCruiserShipyard";
			fleetMakeup.subSystemBuildings.Add(subB);
			subB = new SubSystemBuilding();
			subB.type = "SRefinery";
			fleetMakeup.subSystemBuildings.Add(subB);
			subB = new SubSystemBuilding();
			subB.type = "SFighterShipyard";
			fleetMakeup.subSystemBuildings.Add(subB);

			tempFleetData.fleetMakeup.Add(fleetMakeup);

			// The allied fleet goes into the same enemyPlayers list as the two enemies. The
			// alliesList entry next uses the same owner string "player2".
			enemyPlayers.Add(tempFleetData);
			//allies
			alliesList.Add("player2");

			//add all dialogue screens
			//start of dialogue screens /////////////////////////////////////////////////////////////
			CampaignDialogueData cDData1 = new CampaignDialogueData();
			cDData1.eventDescription = "An unidentified pirate miniboss is patrolling this sector. Union Command has offered an extra reward of a new ability module which can be added to our flagship as well as two special unit upgrades for random units in our fleet.";
			cDData1.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";

			//option 1
			CampaignDialogueOption cDOption1 = new CampaignDialogueOption();
			cDOption1.optionText = "1. Battle";
			cDOption1.resultType = "battle";
			// Set 1 is copied into every battle outcome of this option, and every trigger below
			// lists set 1 in its triggerSets.
			cDOption1.triggerSet = 1;
			// Only the two flagship owners are listed as enemies. "player2" is absent.
			cDOption1.enemiesList.Add("enemy1");
			cDOption1.enemiesList.Add("enemy2");
			cDOption1.conditionsVictory = 0;
			cDOption1.conditionsDefeat = 0;

			// This option gets three outcomes, added in order: victory, defeat after one miniboss
			// fell, and plain defeat. Each holds three dialogue screens in the same order: a
			// results message, a reward or result text, and an "Empty sector" continue screen.
			CampaignBattleOutcome cBO = new CampaignBattleOutcome();
			cBO.triggerSet = cDOption1.triggerSet;
			cBO.reconDescription = "Empty sector";

			//victory condition
			cBO.outcomeConditionTriggers.Add("victoryConditions");
			CampaignDialogueData cDbtlResultVictory = new CampaignDialogueData();

			cDbtlResultVictory.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2); //2 is for won battle

			cBO.resultDialogueData.Add(cDbtlResultVictory);

			cDbtlResultVictory = new CampaignDialogueData();
			cDbtlResultVictory.eventDescription = "You have defeated the pirate miniboss. You will receive a new flagship ability module and a special upgrade for one of the units in your fleet.";
			CampaignDialogueOption cDbtlROption1 = new CampaignDialogueOption();
			// The option text is built in three steps. With a module whose realName is "Pulse",
			// the final text is "1. Continue (Pulse flagship module + special buff x 2)".
			cDbtlROption1.optionText = "1. Continue (";
			cDbtlROption1.resultType = "continue";

			// The module chosen here is both handed out by this option and looked up by type, so
			// its realName can be shown in the option text.
			CampaignFleetUnit abUnit = ChooseAbilityModuleToGive(inGame, inSeed);
			cDbtlROption1.unitsToGive.Add(abUnit);

			UnitTypeInfo testInfo = inGame.LookupUnitTypeInfo(abUnit.type);
			cDbtlROption1.optionText += testInfo.realName + " flagship module";


			int m;
			// Two buffs are drawn independently, each with its own new Random. Nothing stops both
			// draws from picking the same buff type.
			for (m = 0; m < 2; m++)
			{
				Random rand = new Random(inGame.RandomSeed());
				// Next(0, 6) returns 0 to 5. Values 0 to 4 match the explicit branches, and 5
				// falls to the final else (doubleProjectiles).
				int randInt = rand.Next(0, 6);

				// This initial Buff is replaced in every branch below.
				Buff weaponBuff = new Buff();

				if (randInt == 0)
				{
					weaponBuff = new Buff();
					weaponBuff.type = "homingMissile";
					weaponBuff.infiniteTime = true;
					weaponBuff.appliesToWeapons = true;
					// Only the two projectile-firing buffs (homingMissile and XCannon) set
					// firesProjectile and a cooldownTimerMax.
					weaponBuff.cooldownTimerMax = 2;
					weaponBuff.firesProjectile = true;
				}
				else if (randInt == 1)
				{
					weaponBuff = new Buff();
					weaponBuff.type = "XCannon";
					weaponBuff.infiniteTime = true;
					weaponBuff.appliesToWeapons = true;
					weaponBuff.cooldownTimerMax = 1.75f;
					weaponBuff.firesProjectile = true;
				}
				else if (randInt == 2)
				{
					weaponBuff = new Buff();
					weaponBuff.type = "fractureShot1";
					weaponBuff.infiniteTime = true;
					// fractureShot1 is the only buff here that sets strength and strength2.
					weaponBuff.strength = 0.5f;
					weaponBuff.strength2 = 2.0f;
					weaponBuff.appliesToWeapons = true;
				}
				else if (randInt == 3)
				{
					weaponBuff = new Buff();
					weaponBuff.type = "explosiveShot";
					weaponBuff.infiniteTime = true;
					weaponBuff.appliesToWeapons = true;
				}
				else if (randInt == 4)
				{
					weaponBuff = new Buff();
					weaponBuff.type = "phasedShot";
					weaponBuff.infiniteTime = true;
					weaponBuff.appliesToWeapons = true;
				}
				else 
				{
					weaponBuff = new Buff();
					weaponBuff.type = "doubleProjectiles";
					weaponBuff.infiniteTime = true;
					weaponBuff.appliesToWeapons = true;
				}

				// Each drawn buff is added to the same option, so the option carries two buffs in
				// total.
				cDbtlROption1.specialBuffsToGive.Add(weaponBuff);
			}
			cDbtlROption1.optionText += " + special buff x 2)";

			// The victory option is attached only after both buffs and the module are added, so
			// the option text and the rewards stay in step.
			cDbtlResultVictory.dialogueOptions.Add(cDbtlROption1);
			cBO.resultDialogueData.Add(cDbtlResultVictory);

			CampaignDialogueData cDbtlResultContinue = new CampaignDialogueData();
			cDbtlResultContinue.eventDescription = "Empty sector";
			CampaignDialogueOption cDbtlROptionCont = new CampaignDialogueOption();
			cDbtlROptionCont.optionText = "1. Continue";
			cDbtlROptionCont.resultType = "continue";
			cDbtlResultContinue.dialogueOptions.Add(cDbtlROptionCont);
			cBO.resultDialogueData.Add(cDbtlResultContinue);

			cDData1.battleOutcomes.Add(cBO);

			//defeat condition 1
			cBO = new CampaignBattleOutcome();
			cBO.triggerSet = cDOption1.triggerSet;
			cBO.reconDescription = "Empty sector";

			cBO.outcomeConditionTriggers.Add("defeatConditions");
			// This outcome lists two trigger ids, while the plain-defeat outcome below lists only
			// defeatConditions. Both outcomes are added to battleOutcomes, this one first.
			cBO.outcomeConditionTriggers.Add("1outpostDestroyed"); //if one miniboss is destroyed before defeat, player still gets partial reward (500 credits)
			CampaignDialogueData cDbtlResultDefeat = new CampaignDialogueData();

			cDbtlResultDefeat.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
			cBO.resultDialogueData.Add(cDbtlResultDefeat);

			cDbtlResultDefeat = new CampaignDialogueData();
			cDbtlResultDefeat.eventDescription = "You have defeated one of the pirate minibosses. You receive a partial reward of 500 credits.";

			cDbtlROption1 = new CampaignDialogueOption();
			cDbtlROption1.optionText = "1. Continue (500 credits)";
			cDbtlROption1.resultType = "continue";
			// The credit amount matches the 500 credits shown in the text above. Change both
			// together.
			cDbtlROption1.creditsToGive = 500;
			cDbtlResultDefeat.dialogueOptions.Add(cDbtlROption1);
			cBO.resultDialogueData.Add(cDbtlResultDefeat);

			cDbtlResultContinue = new CampaignDialogueData();
			cDbtlResultContinue.eventDescription = "Empty sector";
			cDbtlROptionCont = new CampaignDialogueOption();
			cDbtlROptionCont.optionText = "1. Continue";
			cDbtlROptionCont.resultType = "continue";
			cDbtlResultContinue.dialogueOptions.Add(cDbtlROptionCont);
			cBO.resultDialogueData.Add(cDbtlResultContinue);

			cDData1.battleOutcomes.Add(cBO);

			//defeat condition 2
			cBO = new CampaignBattleOutcome();
			cBO.triggerSet = cDOption1.triggerSet;
			cBO.reconDescription = "Empty sector";

			cBO.outcomeConditionTriggers.Add("defeatConditions");
			CampaignDialogueData cDbtlResultDefeat2 = new CampaignDialogueData();

			cDbtlResultDefeat2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
			cBO.resultDialogueData.Add(cDbtlResultDefeat2);

			cDbtlResultDefeat2 = new CampaignDialogueData();
			// Plain defeat gives no reward. Its option has no units, buffs or credits.
			cDbtlResultDefeat2.eventDescription = "You were defeated.";
			CampaignDialogueOption cDbtlROption1_3 = new CampaignDialogueOption();
			cDbtlROption1_3.optionText = "1. Continue";
			cDbtlROption1_3.resultType = "continue";
			cDbtlResultDefeat2.dialogueOptions.Add(cDbtlROption1_3);
			cBO.resultDialogueData.Add(cDbtlResultDefeat2);

			cDbtlResultContinue = new CampaignDialogueData();
			cDbtlResultContinue.eventDescription = "Empty sector";
			cDbtlROptionCont = new CampaignDialogueOption();
			cDbtlROptionCont.optionText = "1. Continue";
			cDbtlROptionCont.resultType = "continue";
			cDbtlResultContinue.dialogueOptions.Add(cDbtlROptionCont);
			cBO.resultDialogueData.Add(cDbtlResultContinue);

			cDData1.battleOutcomes.Add(cBO);

			// The battle option is added only now, after its outcomes are built, because cDOption1
			// is reassigned on the next lines for the other options.
			cDData1.dialogueOptions.Add(cDOption1);

			//avoid
			cDOption1 = new CampaignDialogueOption();
			// "Avoid" has no battle outcome of its own. It only continues.
			cDOption1.optionText = "2. Avoid this sector";
			cDOption1.resultType = "continue";
			cDData1.dialogueOptions.Add(cDOption1);

			//continue to monitor
			cDOption1 = new CampaignDialogueOption();
			cDOption1.optionText = "3. Continue";
			cDOption1.resultType = "continue";

			//next battle is just empty sector
			cBO = new CampaignBattleOutcome();
			// This option's triggerSet is never assigned, so the outcome copies whatever default
			// CampaignDialogueOption gives it.
			cBO.triggerSet = cDOption1.triggerSet;
			cBO.reconDescription = "Empty sector";
			CampaignDialogueData cDbtlResultDefault = new CampaignDialogueData();
			cDbtlResultDefault.eventDescription = "Empty sector";
			CampaignDialogueOption cDbtlROptionDefault = new CampaignDialogueOption();
			cDbtlROptionDefault.optionText = "1. Continue";
			cDbtlROptionDefault.resultType = "continue";
			cDbtlResultDefault.dialogueOptions.Add(cDbtlROptionDefault);
			cBO.resultDialogueData.Add(cDbtlResultDefault);
			cDData1.battleOutcomes.Add(cBO);

			//add to first in list of dialogueDatas
			dialogueScreens.Add(cDData1);
			////////////////////////// end of dialogue screens /////////////////////////////////////////////

			//start of triggers ////////////////////////////////////////////////////////////////////////

			//intro message trigger
			Trigger tempTrigger = new Trigger();
			// introMessage has no conditions, only results. Its results cover the collision buff,
			// the difficulty armor buff and two boss-HP bars.
			tempTrigger.idString = "introMessage";
			tempTrigger.triggerSets.Add(1);
			
			TriggerResultBuffUnits buffUnits = new TriggerResultBuffUnits();
			buffUnits.updateSelectedIDs = true;
			buffUnits.triggerUpdateSelectedIDs.entireMap = true;
			buffUnits.triggerUpdateSelectedIDs.matchType = true;
			buffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
			buffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
			// Only enemy1's flagship gets ignoresCollisions, and it never expires because
			// buffInfiniteTime is set.
			buffUnits.buffType = "ignoresCollisions";
			buffUnits.buffStrength = 1.0f;
			buffUnits.buffInfiniteTime = true;

			tempTrigger.results.Add(buffUnits);

			//next add enemy buffs
			if (inGame.campaignData.difficulty == "normal")
			{
				//armor buff for the enemy flagships
				buffUnits = new TriggerResultBuffUnits();
				buffUnits.updateSelectedIDs = true;
				buffUnits.triggerUpdateSelectedIDs.entireMap = true;
				// The same position and radius are set in all three difficulty branches, alongside
				// entireMap = true.
				buffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
				buffUnits.triggerUpdateSelectedIDs.radius = 200000;
				buffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
				buffUnits.triggerUpdateSelectedIDs.matchType = true;
				buffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
					buffUnits.buffType = "armorBuff";
					buffUnits.buffStrength = 0.15f;
				
				buffUnits.buffInfiniteTime = true;
				buffUnits.displaysCircle = false;

				tempTrigger.results.Add(buffUnits);
			}
			else if (inGame.campaignData.difficulty == "hard")
			{
				buffUnits = new TriggerResultBuffUnits();
				buffUnits.updateSelectedIDs = true;
				buffUnits.triggerUpdateSelectedIDs.entireMap = true;
				buffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
				buffUnits.triggerUpdateSelectedIDs.radius = 200000;
				buffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
				buffUnits.triggerUpdateSelectedIDs.matchType = true;
				buffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
				buffUnits.buffType = "armorBuff";
				buffUnits.buffStrength = 0.1f;

				buffUnits.buffInfiniteTime = true;
				buffUnits.displaysCircle = false;

				tempTrigger.results.Add(buffUnits);
			}
			else
            {
				buffUnits = new TriggerResultBuffUnits();
				buffUnits.updateSelectedIDs = true;
				buffUnits.triggerUpdateSelectedIDs.entireMap = true;
				buffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
				buffUnits.triggerUpdateSelectedIDs.radius = 200000;
				buffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
				buffUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
				buffUnits.triggerUpdateSelectedIDs.matchType = true;
				buffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
				buffUnits.buffType = "armorBuff";
				buffUnits.buffStrength = 0.2f;

				buffUnits.buffInfiniteTime = true;
				buffUnits.displaysCircle = false;

				tempTrigger.results.Add(buffUnits);
			}

			//add display HP bar for bosses
			TriggerResultDisplayBossHP displayHP = new TriggerResultDisplayBossHP();
			// Init runs before the fields are assigned, so the values set below are the ones the
			// bar keeps.
			displayHP.Init(inGame);
			displayHP.titleString = "Boss HP";
			displayHP.messageString = " ";
			displayHP.buttonString = "Close";
			displayHP.scale = 1.15f;
			displayHP.typeText = false;
			displayHP.typingSpeed = 90.0f;
			displayHP.timeRemaining = 10.0f;
			displayHP.fontSize = 1.5f;
			// Both bars use the same text, size and font settings. They differ only in
			// screenPosition and in which flagship they select.
			displayHP.fontType = 2; //0 is big vanilla, 1 is small vanilla, 2 is big underworld, 3 is small underworld 

			//positioning
			displayHP.infiniteTime = true; //default true
			displayHP.heightScale = 1.0f; //relative to scale, default 1.0f


			// This bar selects enemy1's flagship by its start point with radius 100000, so it
			// depends on specialStartPos staying at (925000, 0, -500000).
			displayHP.updateSelectedIDs = false;
			displayHP.triggerUpdateSelectedIDs.entireMap = false;
			displayHP.triggerUpdateSelectedIDs.position = new Vector3(925000, 0, -500000);
			displayHP.triggerUpdateSelectedIDs.radius = 100000;
			displayHP.triggerUpdateSelectedIDs.matchType = true;
			displayHP.triggerUpdateSelectedIDs.matchPlayer = true;
			displayHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			displayHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
			tempTrigger.results.Add(displayHP);

			displayHP = new TriggerResultDisplayBossHP();
			displayHP.Init(inGame);
			displayHP.titleString = "Boss HP";
			displayHP.messageString = " ";
			displayHP.buttonString = "Close";
			displayHP.scale = 1.15f;
			displayHP.typeText = false;
			displayHP.typingSpeed = 90.0f;
			displayHP.timeRemaining = 10.0f;
			displayHP.fontSize = 1.5f;
			displayHP.fontType = 2; //0 is big vanilla, 1 is small vanilla, 2 is big underworld, 3 is small underworld 

			//positioning
			displayHP.infiniteTime = true; //default true
			displayHP.heightScale = 1.0f; //relative to scale, default 1.0f
			// Only the second bar sets screenPosition. The first bar keeps whatever position Init
			// or the class default leaves.
			displayHP.screenPosition = new Vector2(0.2f, 0.05f); //top left is origin, default (0.2f, 0.05f)

			displayHP.updateSelectedIDs = false;
			displayHP.triggerUpdateSelectedIDs.entireMap = false;
			displayHP.triggerUpdateSelectedIDs.position = new Vector3(-925000, 0, -500000);
			displayHP.triggerUpdateSelectedIDs.radius = 100000;
			displayHP.triggerUpdateSelectedIDs.matchType = true;
			displayHP.triggerUpdateSelectedIDs.matchPlayer = true;
			displayHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			// The second bar selects enemy2's flagship around its own start point.
			displayHP.triggerUpdateSelectedIDs.owners.Add("enemy2");
			tempTrigger.results.Add(displayHP);

			triggers.Add(tempTrigger);



			//enemy flagships have no shields
			tempTrigger = new Trigger();
			tempTrigger.idString = "flagshipLimitShieldPercent";
			// The trigger is continuing and listed in sets 1 to 3, so the zero-shield limit is
			// reapplied each time its 5 second timer runs out, not just once.
			tempTrigger.isContinuing = true;
			tempTrigger.triggerSets.Add(1);
			tempTrigger.triggerSets.Add(2);
			tempTrigger.triggerSets.Add(3);
			
			TriggerConditionTimer condTimer = new TriggerConditionTimer();
			condTimer.timeRemaining = 5.0f;
			condTimer.tiedToSystem = true;
			tempTrigger.conditions.Add(condTimer);

			TriggerResultSetShields playerShields = new TriggerResultSetShields();
			playerShields.updateSelectedIDs = true;
			playerShields.triggerUpdateSelectedIDs.entireMap = true;
			playerShields.triggerUpdateSelectedIDs.matchType = true;
			playerShields.triggerUpdateSelectedIDs.matchPlayer = true;
			playerShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			playerShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
			playerShields.triggerUpdateSelectedIDs.owners.Add("enemy2");
			// A factor of 0 with limitToShieldsFactor set caps enemy flagship shields at zero
			// percent.
			playerShields.shieldsFactor = 0.00f;
			playerShields.limitToShieldsFactor = true;

			tempTrigger.results.Add(playerShields);

			triggers.Add(tempTrigger);



			//set aggressive stance for AI
			tempTrigger = new Trigger();
			tempTrigger.idString = "setAggressive";
			tempTrigger.triggerSets.Add(1);
			
			TriggerConditionTimer condTimer2 = new TriggerConditionTimer();
			condTimer2.timeRemaining = 1.0f;
			condTimer2.tiedToSystem = true;
			tempTrigger.conditions.Add(condTimer2);

			TriggerResultSetUnitStance aggroStance = new TriggerResultSetUnitStance();
			aggroStance.updateSelectedIDs = true;
			aggroStance.triggerUpdateSelectedIDs.entireMap = true;
			// With matchType off, every unit owned by enemy1 or enemy2 is set aggressive, not just
			// the flagships.
			aggroStance.triggerUpdateSelectedIDs.matchType = false;
			aggroStance.triggerUpdateSelectedIDs.matchPlayer = true;
			aggroStance.triggerUpdateSelectedIDs.owners.Add("enemy1");
			aggroStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
			aggroStance.stance = "aggressive";

			tempTrigger.results.Add(aggroStance);

			triggers.Add(tempTrigger);


			//ai move towards center after 4 minutes on easy, 3 minutes otherwise
			tempTrigger = new Trigger();
			tempTrigger.idString = "moveToMiddle";
			tempTrigger.triggerSets.Add(1);
			TriggerConditionTimer timerCond = new TriggerConditionTimer();
			// Any difficulty other than "easy", including null, lowers the delay from 240 to 180
			// seconds.
			timerCond.timeRemaining = 240.0f;
			if (inGame.campaignData.difficulty != "easy")
				timerCond.timeRemaining = 180.0f;
			timerCond.tiedToSystem = true;
			tempTrigger.conditions.Add(timerCond);

			TriggerResultOrderUnits moveUnits = new TriggerResultOrderUnits();
			moveUnits.orderType = "attackMove"; 
			// Enemy1 moves from Z = -500000 to Z = 0 on its own X, which puts it halfway toward
			// the player's portal.
			moveUnits.destination = new Vector3(925000, 0, 0); //leave at 0,0,0 to have no destination
			moveUnits.isFormationAttack = false;
			moveUnits.updateSelectedIDs = true;
			moveUnits.triggerUpdateSelectedIDs.entireMap = true;
			moveUnits.triggerUpdateSelectedIDs.matchType = true;
			moveUnits.triggerUpdateSelectedIDs.matchPlayer = true;
			moveUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			moveUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
			moveUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); 
			tempTrigger.results.Add(moveUnits);

			moveUnits = new TriggerResultOrderUnits();
			moveUnits.orderType = "attackMove"; 
			// Enemy2 moves the same way on its own side, halfway toward the allied command ship's
			// start.
			moveUnits.destination = new Vector3(-925000, 0, 0); //leave at 0,0,0 to have no destination
			moveUnits.isFormationAttack = false;
			moveUnits.updateSelectedIDs = true;
			moveUnits.triggerUpdateSelectedIDs.entireMap = true;
			moveUnits.triggerUpdateSelectedIDs.matchType = true;
			moveUnits.triggerUpdateSelectedIDs.matchPlayer = true;
			moveUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			moveUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
			moveUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
			tempTrigger.results.Add(moveUnits);
			
			triggers.Add(tempTrigger);

			//use missile abilities continually
			tempTrigger = new Trigger();
			tempTrigger.idString = "continuingMissileAttacks";
			tempTrigger.isContinuing = true;
			tempTrigger.triggerSets.Add(1);

			TriggerConditionTimer missileAttackTimer = new TriggerConditionTimer();
			// The trigger repeats. Every 15 seconds it fires if a player unit is within 500000 of
			// enemy1's flagship.
			missileAttackTimer.timeRemaining = 15.0f;
			missileAttackTimer.tiedToSystem = true;
			tempTrigger.conditions.Add(missileAttackTimer);

			TriggerConditionUnitsNearUnits missileAttackPlayer = new TriggerConditionUnitsNearUnits();
			// waitForOtherConditions is false here and on the buildUnits proximity check, unlike
			// the victory timer, which is told to wait.
			missileAttackPlayer.waitForOtherConditions = false;
			missileAttackPlayer.radius = 500000;
			missileAttackPlayer.matchOwner = true;
			missileAttackPlayer.unitsOwner = "player";

			//unchanging as far as updateSelect
			missileAttackPlayer.useUnitNearbyObjects = false;
			missileAttackPlayer.updateSelectedIDs = true;
			missileAttackPlayer.triggerUpdateSelectedIDs.entireMap = true;
			missileAttackPlayer.triggerUpdateSelectedIDs.matchType = true;
			missileAttackPlayer.triggerUpdateSelectedIDs.matchPlayer = true;
			missileAttackPlayer.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			missileAttackPlayer.triggerUpdateSelectedIDs.owners.Add("enemy1");

			tempTrigger.conditions.Add(missileAttackPlayer);

			TriggerResultUseFAbility FAbility = new TriggerResultUseFAbility();
			FAbility.updateSelectedIDs = true;
			FAbility.triggerUpdateSelectedIDs.entireMap = true;
			FAbility.triggerUpdateSelectedIDs.matchType = true;
			FAbility.triggerUpdateSelectedIDs.matchPlayer = true;
			// Only enemy1's loadout contains FClusterMissile1, so enemy2 never fires this ability.
			FAbility.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
			FAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
			FAbility.triggerUpdateSelectedIDs.limitedNumber = false;
			FAbility.displayAreaCircle = true;
			FAbility.areaCircleRadius = 100000;
			FAbility.areaCircleTimer = 15.0f;
			FAbility.growthTime = 2.0f;
			FAbility.fadeOutTime = 3.0f;
			FAbility.markerColor = new Vector3(1.0f, 0, 0);
			// Targets are picked near the nearest player group. With a threshold of 0, any group
			// size qualifies, and the aim point is offset randomly by up to 100000.
			FAbility.targetNearestSignificantGroup = true;
			FAbility.targetGroupThreshold = 0;
			FAbility.randomPositionRange = 100000;
			FAbility.targetPlayers.Add("player");

			tempTrigger.results.Add(FAbility);

			triggers.Add(tempTrigger);

			//building units as flagship ship yards

			tempTrigger = new Trigger();
			tempTrigger.idString = "buildUnits";
			tempTrigger.isContinuing = true;
			tempTrigger.triggerSets.Add(1);

			TriggerConditionTimer triggerTimer = new TriggerConditionTimer();
			// Every 20 seconds, while a player unit is within 500000 of enemy2's flagship,
			// enemy2's shipyard is ordered to build units.
			triggerTimer.timeRemaining = 20.0f;
			triggerTimer.tiedToSystem = true;
			tempTrigger.conditions.Add(triggerTimer);

			TriggerConditionUnitsNearUnits triggerNearUnits = new TriggerConditionUnitsNearUnits();
			
			triggerNearUnits.waitForOtherConditions = false;
			triggerNearUnits.radius = 500000;
			triggerNearUnits.matchOwner = true;
			triggerNearUnits.unitsOwner = "player";

			//unchanging as far as updateSelect
			triggerNearUnits.useUnitNearbyObjects = false;
			triggerNearUnits.updateSelectedIDs = true;
			triggerNearUnits.triggerUpdateSelectedIDs.entireMap = true;
			triggerNearUnits.triggerUpdateSelectedIDs.matchType = true;
			triggerNearUnits.triggerUpdateSelectedIDs.matchPlayer = true;
			triggerNearUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			triggerNearUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
			tempTrigger.conditions.Add(triggerNearUnits);

			//enemy 2
			TriggerResultBuildUnit build = new TriggerResultBuildUnit();
			build.updateSelectedIDs = true;
			build.triggerUpdateSelectedIDs.entireMap = true;
			build.triggerUpdateSelectedIDs.matchType = true;
			build.triggerUpdateSelectedIDs.matchPlayer = true;
			build.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
			build.triggerUpdateSelectedIDs.owners.Add("enemy2");
			// Two results are added, so each firing queues one fighter (1) and one bomber (2).
			build.unitTypeToBuild = 1; //0 mining ship, 1 fighter, 2 bomber
			tempTrigger.results.Add(build);

			build = new TriggerResultBuildUnit();
			build.updateSelectedIDs = true;
			build.triggerUpdateSelectedIDs.entireMap = true;
			build.triggerUpdateSelectedIDs.matchType = true;
			build.triggerUpdateSelectedIDs.matchPlayer = true;
			build.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
			build.triggerUpdateSelectedIDs.owners.Add("enemy2");
			build.unitTypeToBuild = 2; //0 mining ship, 1 fighter, 2 bomber
			tempTrigger.results.Add(build);
			

			triggers.Add(tempTrigger);

			//victory trigger
			tempTrigger = new Trigger();
			tempTrigger.idString = "victoryPreConditions";
			tempTrigger.triggerSets.Add(1);

			//defeat both enemy flagships
			TriggerConditionUnitsDestroyed unitsDestroyed = new TriggerConditionUnitsDestroyed();
			unitsDestroyed.updateSelectedIDs = true;
			unitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
			unitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
			unitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
			unitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			unitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
			unitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy2");
			tempTrigger.conditions.Add(unitsDestroyed);

			triggers.Add(tempTrigger);
			
			//start of victory conditions and corresponding triggers//////////////
			tempTrigger = new Trigger();
			tempTrigger.idString = "victoryConditions";
			tempTrigger.triggerSets.Add(1);

			// victoryConditions first needs victoryPreConditions completed, then waits 1 more
			// second before the shared victory results run.
			TriggerConditionTriggersCompleted victoryPreCondition = new TriggerConditionTriggersCompleted();
			victoryPreCondition.triggerStrings.Add("victoryPreConditions");
			tempTrigger.conditions.Add(victoryPreCondition);

			TriggerConditionTimer victoryTimer = new TriggerConditionTimer();
			victoryTimer.timeRemaining = 1.0f;
			victoryTimer.tiedToSystem = false;
			// tiedToSystem is false here, unlike the combat timers above, and
			// waitForOtherConditions holds the countdown until the pre-condition is met.
			victoryTimer.waitForOtherConditions = true;
			tempTrigger.conditions.Add(victoryTimer);

			AddVictoryTriggerResults(inGame, tempTrigger);

			triggers.Add(tempTrigger);
			//end of victory conditions and triggers corresponding /////////

			//miniboss 1 destroyed
			tempTrigger = new Trigger();
			tempTrigger.idString = "miniboss1Destroyed";
			tempTrigger.triggerSets.Add(1);

			// No owner is listed and matchPlayer is false, so selection uses only the flagship
			// type plus the point and radius at enemy1's start.
			TriggerConditionUnitsDestroyed2 flagshipsDestroyed = new TriggerConditionUnitsDestroyed2();
			flagshipsDestroyed.updateSelectedIDs = true;
			flagshipsDestroyed.triggerUpdateSelectedIDs.entireMap = false;
			flagshipsDestroyed.triggerUpdateSelectedIDs.position = new Vector3(925000, 0, -500000);
			flagshipsDestroyed.triggerUpdateSelectedIDs.radius = 100000;
			flagshipsDestroyed.triggerUpdateSelectedIDs.matchType = true;
			flagshipsDestroyed.triggerUpdateSelectedIDs.matchPlayer = false;
			flagshipsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			tempTrigger.conditions.Add(flagshipsDestroyed);

			triggers.Add(tempTrigger);


			//miniboss 2 destroyed
			tempTrigger = new Trigger();
			tempTrigger.idString = "miniboss2Destroyed";
			tempTrigger.triggerSets.Add(1);

			// The same check is reused for enemy2, with the point moved to its start.
			flagshipsDestroyed = new TriggerConditionUnitsDestroyed2();
			flagshipsDestroyed.updateSelectedIDs = true;
			flagshipsDestroyed.triggerUpdateSelectedIDs.entireMap = false;
			flagshipsDestroyed.triggerUpdateSelectedIDs.position = new Vector3(-925000, 0, -500000);
			flagshipsDestroyed.triggerUpdateSelectedIDs.radius = 100000;
			flagshipsDestroyed.triggerUpdateSelectedIDs.matchType = true;
			flagshipsDestroyed.triggerUpdateSelectedIDs.matchPlayer = false;
			flagshipsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
			tempTrigger.conditions.Add(flagshipsDestroyed);

			triggers.Add(tempTrigger);


			//either miniboss destroyed
			tempTrigger = new Trigger();
			tempTrigger.idString = "1outpostDestroyed";
			tempTrigger.triggerSets.Add(1);


			// Each AND group holds a single condition, so the OR completes when either miniboss
			// trigger has completed. For example, destroying enemy2 alone completes it.
			TriggerConditionOrConditions orConds = new TriggerConditionOrConditions();

			TriggerConditionAndConditions andConds = new TriggerConditionAndConditions();

			TriggerConditionTriggersCompleted trigCond = new TriggerConditionTriggersCompleted();
			trigCond.triggerStrings.Add("miniboss1Destroyed");
			andConds.andConditions.Add(trigCond);

			orConds.orConditions.Add(andConds);

			andConds = new TriggerConditionAndConditions();

			trigCond = new TriggerConditionTriggersCompleted();
			trigCond.triggerStrings.Add("miniboss2Destroyed");
			andConds.andConditions.Add(trigCond);

			orConds.orConditions.Add(andConds);

			// The defeat outcome with the partial reward names this trigger id.
			tempTrigger.conditions.Add(orConds);

			triggers.Add(tempTrigger);


			//defeat trigger
			tempTrigger = new Trigger();
			tempTrigger.idString = "defeatPreConditions";
			tempTrigger.triggerSets.Add(1);

			//player has no units left
			TriggerConditionOrConditions orConditions = new TriggerConditionOrConditions();
			TriggerConditionPlayerHasNoUnits playerHasNone = new TriggerConditionPlayerHasNoUnits();
			playerHasNone.playerName = "player";
			orConditions.orConditions.Add(playerHasNone);
			tempTrigger.conditions.Add(orConditions);



			triggers.Add(tempTrigger);
			//end of defeat trigger

			//start of defeat conditions and corresponding triggers//////////////
			tempTrigger = new Trigger();
			tempTrigger.idString = "defeatConditions";
			tempTrigger.triggerSets.Add(1);

			// defeatConditions needs defeatPreConditions completed and a 1 second timer before the
			// shared defeat results are added to it.
			TriggerConditionTriggersCompleted defeatPreCondition = new TriggerConditionTriggersCompleted();
			defeatPreCondition.triggerStrings.Add("defeatPreConditions");
			tempTrigger.conditions.Add(defeatPreCondition);

			TriggerConditionTimer defeatTimer = new TriggerConditionTimer();
			defeatTimer.timeRemaining = 1.0f;
			defeatTimer.tiedToSystem = false;
			tempTrigger.conditions.Add(defeatTimer);

			AddDefeatTriggerResults(inGame, tempTrigger);

			triggers.Add(tempTrigger);
			//end of defeat triggers /////////


			//end of triggers /////////////////////////////////////////////////////////////////////////
		}
    }
}
