#if !__IOS__ &&  !__ANDROID__
using Microsoft.Xna.Framework;

#if PC_VERSION
using Steamworks;
#endif

namespace EmpyreanFrontier
{
	// CampaignMap
    public partial class CampaignNodeData
    {
        public void NodeNebulaFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "nebula1";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            allowFighters = false;

            CampaignFleetData fleet1 = new CampaignFleetData();
            fleet1.owner = "enemy1";
            fleet1.faction = "union";
            fleet1.team = 2;
            fleet1.color = Color.Red;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();

            if (index < 10)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate1GroupU";
                fleetMakeup1.percent = 0.2f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate3GroupU";
                fleetMakeup1.percent = 0.1f;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }
            else if (index < 16)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate1GroupU";
                fleetMakeup1.percent = 0.25f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate3GroupU";
                fleetMakeup1.percent = 0.15f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate4GroupU";
                fleetMakeup1.percent = 0.05f;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }
            else
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate1GroupU";
                fleetMakeup1.percent = 0.25f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate3GroupU";
                fleetMakeup1.percent = 0.2f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate4GroupU";
                fleetMakeup1.percent = 0.1f;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "uAssaultCruiser";
                fleetMakeup1.percent = 0.05f;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }

            enemyPlayers.Add(fleet1);


            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A pirate fleet is lurking in a dense nebula.\n\nIon storms in this sector render fighter ships inoperable, you will only be able to send frigates and cruisers into battle in this sector.";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the enemy fleet";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            CampaignBattleOutcome bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            CampaignDialogueData bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Attempt to sneak past the enemy fleet";
            dialogueOption1.resultType = "changeScreen";
            CampaignPossibleNextScreen nextScreen1 = new CampaignPossibleNextScreen(1, 0.5f);
            CampaignPossibleNextScreen nextScreen2 = new CampaignPossibleNextScreen(2, 0.5f);
            dialogueOption1.possibleNextScreens.Add(nextScreen1);
            dialogueOption1.possibleNextScreens.Add(nextScreen2);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "3. Continue";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "The pirate fleet has spotted you, prepare for battle.";
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Battle";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            dialogueOption1.changeLevelType = true;
            dialogueOption1.levelTypeString = levelTypeString;
            dialogueOption1.levelTypeString2 = levelTypeString2;
            dialogueOption1.levelType = 2;
            dialogueOption1.levelSystemWidth = 2000000;
            dialogueOption1.levelSystemLength = 2000000;
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Continue";
            dialogueOption1.resultType = "continue";
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "Your fleet successfully sneaks past the pirates in the thick nebula.";
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Continue";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);

        }

        public void NodeFireHawksFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "fireHawksFleet1";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;

            allowFlagship = false;

            CampaignFleetData fleet1 = new CampaignFleetData();
            fleet1.owner = "enemy1";
            fleet1.faction = "union";
            fleet1.team = 2;
            fleet1.color = Color.Red;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();
            UnitTypeInfo ui;


            if (index < 15)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UFighterGroup";
                fleetMakeup1.number = 7;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UAdvancedFighterGroup1";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

            }
            else
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UFighterGroup";
                fleetMakeup1.number = 5;
                ui = inGame.LookupUnitTypeInfo(fleetMakeup1.type);
                fleetMakeup1.startingExp = ui.maxExp;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UAdvancedFighterGroup1";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }

            enemyPlayers.Add(fleet1);

            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A small Fire Hawks fleet is stationed in a nearby system. A wormhole will allow us to send a small strike force to attack the fleet or we can ignore it and continue to the next sector.";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the enemy fleet";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            CampaignFactionAffect cfa = new CampaignFactionAffect();
            cfa.factionName = "fire hawks";
            cfa.relationshipChange = -1;
            dialogueOption1.factionAffects.Add(cfa);
            CampaignBattleOutcome bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            CampaignDialogueData bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Ignore the enemy fleet";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);


            if (inGame.campaignData.currentZone > 0)
            {
                Trigger trigger1 = new Trigger();
                trigger1.idString = "applyBuff";
                trigger1.triggerSets.Add(1);
                TriggerResultBuffUnits trigger1Result = new TriggerResultBuffUnits();
                trigger1Result.updateSelectedIDs = true;
                trigger1Result.triggerUpdateSelectedIDs.entireMap = true;
                trigger1Result.triggerUpdateSelectedIDs.matchType = false;
                trigger1Result.triggerUpdateSelectedIDs.matchPlayer = true;
                trigger1Result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trigger1Result.buffType = "chargeEffect";
                trigger1Result.buffStrength = 2.0f;
                trigger1Result.buffInfiniteTime = true;

                trigger1.results.Add(trigger1Result);
                this.triggers.Add(trigger1);
            }

        }
        

        public void NodeFireHawksEliteFighters1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "fireHawksEliteFighters11";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;

            allowFlagship = false;

            CampaignFleetData fleet1 = new CampaignFleetData();
            fleet1.owner = "enemy1";
            fleet1.faction = "union";
            fleet1.team = 2;
            fleet1.color = Color.Red;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();
            UnitTypeInfo ui;


            if (index < 15)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UFighterGroup";
                fleetMakeup1.number = 7;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UAdvancedFighterGroup1";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

            }
            else
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UFighterGroup";
                fleetMakeup1.number = 5;
                ui = inGame.LookupUnitTypeInfo(fleetMakeup1.type);
                fleetMakeup1.startingExp = ui.maxExp;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UAdvancedFighterGroup1";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }

            enemyPlayers.Add(fleet1);

            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A small Fire Hawks fleet is stationed in a nearby system. A wormhole will allow us to send a small strike force to attack the fleet or we can ignore it and continue to the next sector.";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the enemy fleet";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            CampaignFactionAffect cfa = new CampaignFactionAffect();
            cfa.factionName = "fire hawks";
            cfa.relationshipChange = -1;
            dialogueOption1.factionAffects.Add(cfa);
            CampaignBattleOutcome bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            CampaignDialogueData bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Ignore the enemy fleet";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);

            if (inGame.campaignData.currentZone > 0)
            {
                Trigger trigger1 = new Trigger();
                trigger1.idString = "applyBuff";
                trigger1.triggerSets.Add(1);
                TriggerResultBuffUnits trigger1Result = new TriggerResultBuffUnits();
                trigger1Result.updateSelectedIDs = true;
                trigger1Result.triggerUpdateSelectedIDs.entireMap = true;
                trigger1Result.triggerUpdateSelectedIDs.matchType = false;
                trigger1Result.triggerUpdateSelectedIDs.matchPlayer = true;
                trigger1Result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trigger1Result.buffType = "chargeEffect";
                trigger1Result.buffStrength = 2.0f;
                trigger1Result.buffInfiniteTime = true;

                trigger1.results.Add(trigger1Result);
                this.triggers.Add(trigger1);
            }

        }

        public void NodeCorsairsBastionFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "corsairsBastionFleet1";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;

            allowFlagship = false;

            CampaignFleetData fleet1 = new CampaignFleetData();
            fleet1.owner = "enemy1";
            fleet1.faction = "union";
            fleet1.team = 2;
            fleet1.color = Color.Red;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();
            CampaignUnitUpgrade cu1, cu2;


            if (index < 15)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate1GroupU";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "defensePlatform1";
                fleetMakeup1.number = 1;
                fleetMakeup1.startingHealthPercent = 0.5f;
                cu1 = new CampaignUnitUpgrade();
                cu1.percentDone = 100;
                cu1.upgradeType = 1;
                cu1.nodeIndex = 0;
                fleetMakeup1.unitUpgrades.Add(cu1);

                cu2 = new CampaignUnitUpgrade();
                cu2.percentDone = 100;
                cu2.upgradeType = 2;
                cu2.nodeIndex = 1;
                fleetMakeup1.unitUpgrades.Add(cu2);
                fleet1.fleetMakeup.Add(fleetMakeup1);

            }
            else
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate1GroupU";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "defensePlatform1";
                fleetMakeup1.number = 1;
                
                cu1 = new CampaignUnitUpgrade();
                cu1.percentDone = 100;
                cu1.upgradeType = 1;
                cu1.nodeIndex = 0;
                fleetMakeup1.unitUpgrades.Add(cu1);

                cu2 = new CampaignUnitUpgrade();
                cu2.percentDone = 100;
                cu2.upgradeType = 2;
                cu2.nodeIndex = 1;
                fleetMakeup1.unitUpgrades.Add(cu2);
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "uArtilleryCruiser";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }

            enemyPlayers.Add(fleet1);

            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A small Corsair's Bastion fleet is stationed in a nearby system. A wormhole will allow us to send a small strike force to attack the fleet or we can ignore it and continue to the next sector.";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the enemy fleet";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            CampaignFactionAffect cfa = new CampaignFactionAffect();
            cfa.factionName = "corsair's bastion";
            cfa.relationshipChange = -1;
            dialogueOption1.factionAffects.Add(cfa);
            CampaignBattleOutcome bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            CampaignDialogueData bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Ignore the enemy fleet";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);

            Trigger trigger1 = new Trigger();
            trigger1.idString = "attackTrigger";
            trigger1.triggerSets.Add(1);
            TriggerResultOrderUnits trigger1Result = new TriggerResultOrderUnits();
            trigger1Result.orderType = "attackMove";
            trigger1Result.destination = new Vector3(300000, 0, 300000);
            trigger1Result.isFormationAttack = false;
            trigger1Result.updateSelectedIDs = true;
            trigger1Result.triggerUpdateSelectedIDs.entireMap = true;
            trigger1Result.triggerUpdateSelectedIDs.matchType = true;
            trigger1Result.triggerUpdateSelectedIDs.matchPlayer = true;
            trigger1Result.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            trigger1Result.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger1.results.Add(trigger1Result);
            this.triggers.Add(trigger1);

            if (inGame.campaignData.currentZone > 0)
            {
                Trigger trigger2 = new Trigger();
                trigger2.idString = "applyBuff";
                trigger2.triggerSets.Add(1);
                TriggerResultBuffUnits trigger2ResultB = new TriggerResultBuffUnits();
                trigger2ResultB.updateSelectedIDs = true;
                trigger2ResultB.triggerUpdateSelectedIDs.entireMap = true;
                trigger2ResultB.triggerUpdateSelectedIDs.matchType = false;
                trigger2ResultB.triggerUpdateSelectedIDs.matchPlayer = true;
                trigger2ResultB.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trigger2ResultB.buffType = "chargeEffect";
                trigger2ResultB.buffStrength = 1.5f;
                trigger2ResultB.buffInfiniteTime = true;

                trigger2.results.Add(trigger2ResultB);
                this.triggers.Add(trigger2);
            }


        }

        public void NodeWreckersLeagueFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "wreckersLeagueFleet1";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;

            allowFlagship = false;

            CampaignFleetData fleet1 = new CampaignFleetData();
            fleet1.owner = "enemy1";
            fleet1.faction = "union";
            fleet1.team = 2;
            fleet1.color = Color.Red;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();

            if (index < 15)
            {
                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UHeavyFighterGroup";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate4GroupU";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "frigate3GroupU";
                fleetMakeup1.number = 1;
                fleet1.fleetMakeup.Add(fleetMakeup1);

            }
            else
            {

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "uAssaultCruiser";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);

                fleetMakeup1 = new CampaignFleetMakeup();
                fleetMakeup1.type = "UAdvancedFighterGroup1";
                fleetMakeup1.number = 2;
                fleet1.fleetMakeup.Add(fleetMakeup1);
            }

            enemyPlayers.Add(fleet1);

            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A small Wreckers League fleet is stationed in a nearby system. A wormhole will allow us to send a small strike force to attack the fleet or we can ignore it and continue to the next sector.";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the enemy fleet";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;
            dialogueOption1.enemiesList.Add("enemy1");
            CampaignFactionAffect cfa = new CampaignFactionAffect();
            cfa.factionName = "wreckers league";
            cfa.relationshipChange = -1;
            dialogueOption1.factionAffects.Add(cfa);
            CampaignBattleOutcome bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            CampaignDialogueData bor1 = new CampaignDialogueData();
            bor1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            bo1.resultDialogueData.Add(bor1);
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo1 = new CampaignDialogueOption();
            bdo1.optionText = "1. Continue";
            bdo1.resultType = "continue";
            bor1.dialogueOptions.Add(bdo1);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Ignore the enemy fleet";
            dialogueOption1.resultType = "continue";
            bo1 = new CampaignBattleOutcome();
            bo1.triggerSet = dialogueOption1.triggerSet;
            bo1.reconDescription = "Empty sector";
            bor1 = new CampaignDialogueData();
            bor1.eventDescription = "Empty sector";
            CampaignDialogueOption bdo2 = new CampaignDialogueOption();
            bdo2.optionText = "1. Continue";
            bdo2.resultType = "continue";
            bor1.dialogueOptions.Add(bdo2);
            bo1.resultDialogueData.Add(bor1);
            dialogueData1.battleOutcomes.Add(bo1);
            dialogueData1.dialogueOptions.Add(dialogueOption1);
            dialogueScreens.Add(dialogueData1);

            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);

            if (inGame.campaignData.currentZone > 0)
            {
                Trigger trigger1 = new Trigger();
                trigger1.idString = "applyBuff";
                trigger1.triggerSets.Add(1);
                TriggerResultBuffUnits trigger1Result = new TriggerResultBuffUnits();
                trigger1Result.updateSelectedIDs = true;
                trigger1Result.triggerUpdateSelectedIDs.entireMap = true;
                trigger1Result.triggerUpdateSelectedIDs.matchType = false;
                trigger1Result.triggerUpdateSelectedIDs.matchPlayer = true;
                trigger1Result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trigger1Result.buffType = "chargeEffect";
                trigger1Result.buffStrength = 1.5f;
                trigger1Result.buffInfiniteTime = true;

                trigger1.results.Add(trigger1Result);
                this.triggers.Add(trigger1);
            }

        }
    }
}
#endif
