/*
 * Builds the whole scripted sequence for the third tutorial level as data: it constructs Trigger
 * objects, fills each one's conditions and results lists, and appends every trigger to
 * level.triggers. The triggers are linked only by idString values. Later triggers name earlier
 * ones in TriggerConditionTriggersCompleted.triggerStrings, and some results name others in
 * TriggerResultSatisfyTrigger.triggerStrings, so the text of those strings forms the ordering
 * graph. Interface panels used by display results are registered in
 * level.levelGame.TriggerInterfaceObjects under ids from FindNextNewInterfaceIndex, and each
 * display result keeps only that id. Nothing here evaluates a condition or runs a result; the
 * method only builds and registers objects.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds the single loader method for this tutorial; it keeps no fields, so all state it
    /// produces lives in the Level passed in and in the level's game object.
    /// </summary>
    public class TriggerLoaderTutorial3
    {
        /// <summary>
        /// Appends to level.triggers and level.levelGame.TriggerInterfaceObjects without clearing
        /// either, so calling it twice on one level adds a second set of triggers with the same
        /// idStrings and registers every top-level panel again under new ids. It dereferences
        /// level.levelGame, its mainInterface, graphics and Content, and level.solarSystems, so a
        /// null in any of them throws NullReferenceException partway through, leaving the triggers
        /// built up to that point already added.
        /// </summary>
        public void LoadTutorial3(Level level)
        {

            //First trigger
            Trigger trigger1 = new Trigger();
            // No condition is added to trigger1 anywhere in this method, unlike every later
            // trigger. Its idString "introScreen" is the string trigger2 waits on, so the two
            // literals have to stay identical.
            trigger1.idString = "introScreen";

            // Turns the interface off for the opening scene. trigger5 adds the matching hide =
            // false result, trigger21 hides it again and trigger23 shows it again, so the hidden
            // stretches are bounded by those triggers.
            TriggerResultHideInterface result1hide = new TriggerResultHideInterface();
            result1hide.hide = true;
            trigger1.results.Add(result1hide);

            // Blocks player input during the scripted opening. The allow = true results in
            // trigger5 and trigger23 are the ones that hand control back, each paired with an
            // interface show.
            TriggerResultAllowInput result1input = new TriggerResultAllowInput();
            result1input.allow = false;
            trigger1.results.Add(result1input);

            // Init receives the game object before owner and activeState are assigned, so any
            // value Init gives those fields is overwritten by the assignments that follow.
            TriggerResultActivateAI result1ai = new TriggerResultActivateAI();
            result1ai.Init(level.levelGame);
            result1ai.owner = "enemy";
            // Sets the "enemy" owner's AI to inactive. No other ActivateAI result appears in this
            // method; the enemy movements in the following triggers are driven by explicit
            // TriggerResultOrderUnits results instead.
            result1ai.activeState = false;
            trigger1.results.Add(result1ai);

            // The title card is split between two objects. result1 holds timing and the panel id.
            // imagePanel1 and its children hold the texture and all visible text.
            TriggerResultDisplayImage result1 = new TriggerResultDisplayImage();
            InterfacePanel imagePanel1 = new InterfacePanel();

            // Full-screen placement (0.0, 0.0, 1.0, 1.0) with null in the slot that child panels
            // fill with their container. The back-buffer width and height are read at load time,
            // so a later resolution change does not alter these arguments.
            imagePanel1.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanelFullScreen1", null, level.levelGame.mainInterface.interfaceController);
            imagePanel1.visible = true;
            imagePanel1.hasText = true;
            // Scales whatever font size Init left on the panel, rather than setting an absolute
            // size; a base of 1.0 would become 1.75. The children below scale their own sizes
            // independently by 1.75, 1.5 and 1.25.
            imagePanel1.fontSize *= 1.75f;
            imagePanel1.textCentered = true;
            imagePanel1.textCenteredVert = true;
            imagePanel1.objectText = "Advanced Combat Tactics";
            // The id is fetched before the panel is added to TriggerInterfaceObjects; result1
            // stores only this number, so the number is the sole link between the display result
            // and the panel.
            imagePanel1.id = level.levelGame.FindNextNewInterfaceIndex();
            result1.imagePanelID = imagePanel1.id;

            // Only the top-level panel is registered here. Its text children are reached through
            // imagePanel1.interfaceObjects and get neither an id nor their own registration.
            level.levelGame.TriggerInterfaceObjects.Add(imagePanel1);

            InterfacePanel imagePanel2 = new InterfacePanel();
            // Passes imagePanel1 where imagePanel1 itself passed null, and the panel is then added
            // to imagePanel1.interfaceObjects, so it is nested in the title card. Its band starts
            // at -0.015 with a size of 0.2 in the same argument positions.
            imagePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.0, -0.015, 1.0, 0.2, "MM\\BlankPanel", imagePanel1, level.levelGame.mainInterface.interfaceController);
            imagePanel2.visible = true;
            imagePanel2.hasText = true;
            imagePanel2.fontSize *= 1.75f;
            imagePanel2.textCentered = true;
            imagePanel2.textCenteredVert = true;
            // Gold title colour (237, 217, 127). The objective rows below use a paler (217, 200,
            // 200) so the header stands apart from the list.
            imagePanel2.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127);
            imagePanel2.objectText = "Advanced Combat Tactics";

            // Adding to the list keeps a reference, which is why imagePanel2 can be reassigned to
            // a fresh panel next without losing this child.
            imagePanel1.interfaceObjects.Add(imagePanel2);

            imagePanel2 = new InterfacePanel();
            // Starts the left-aligned objective list. The second layout numbers step 0.2, 0.3, 0.4
            // across the three rows while the fourth stays 0.1, so each row begins where the
            // previous one's band ends.
            imagePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.05, 0.2, 0.95, 0.1, "MM\\BlankPanel", imagePanel1, level.levelGame.mainInterface.interfaceController);
            imagePanel2.visible = true;
            imagePanel2.hasText = true;
            imagePanel2.fontSize *= 1.5f;
            // Header and title are centred horizontally; the list rows are not, so their text
            // lines up on the left side of each band.
            imagePanel2.textCentered = false;
            imagePanel2.textCenteredVert = true;
            imagePanel2.textColor = new Microsoft.Xna.Framework.Color(217, 200, 200);
            imagePanel2.objectText = "Objectives";

            imagePanel1.interfaceObjects.Add(imagePanel2);

            imagePanel2 = new InterfacePanel();
            // Indented further than the "Objectives" header (0.1 against 0.05 in the first layout
            // number) so the items read as sub-entries.
            imagePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.1, 0.3, 0.9, 0.1, "MM\\BlankPanel", imagePanel1, level.levelGame.mainInterface.interfaceController);
            imagePanel2.visible = true;
            imagePanel2.hasText = true;
            imagePanel2.fontSize *= 1.25f;
            imagePanel2.textCentered = false;
            imagePanel2.textCenteredVert = true;
            imagePanel2.textColor = new Microsoft.Xna.Framework.Color(217, 200, 200);
            // The leading hyphen is part of the displayed text; it acts as the bullet mark for
            // this row.
            imagePanel2.objectText = "-Learn to use formation move orders";

            imagePanel1.interfaceObjects.Add(imagePanel2);

            imagePanel2 = new InterfacePanel();
            // Last objective row, at 0.4; the rows end there, well inside the full-screen parent.
            imagePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.1, 0.4, 0.9, 0.1, "MM\\BlankPanel", imagePanel1, level.levelGame.mainInterface.interfaceController);
            imagePanel2.visible = true;
            imagePanel2.hasText = true;
            imagePanel2.fontSize *= 1.25f;
            imagePanel2.textCentered = false;
            imagePanel2.textCenteredVert = true;
            imagePanel2.textColor = new Microsoft.Xna.Framework.Color(217, 200, 200);
            imagePanel2.objectText = "-Learn to use unit abilities";

            imagePanel1.interfaceObjects.Add(imagePanel2);

            result1.messageString = "";
            result1.scale = 1.0f;
            // Text is not typed out, so typingSpeed 30 accompanies a result that shows its panel
            // whole. infiniteTime is not set here, unlike most later display results, so
            // timeRemaining 7.0 is the only duration this title card is given.
            result1.typeText = false;
            result1.typingSpeed = 30.0f;
            result1.timeRemaining = 7.0f;

            trigger1.results.Add(result1);

            TriggerResultCameraMove result2 = new TriggerResultCameraMove();
            CameraMoveOrder order1 = new CameraMoveOrder();

            // The order assigned here replaces the one created on the previous line before any
            // field is set; all camera settings below apply to this second instance.
            order1 = new CameraMoveOrder();
            // Places the camera far out on z: 1500000 * 0.7f evaluates to 1050000 in float, which
            // is much farther than the 550000-range positions of the later camera moves.
            order1.endPos = new Vector3(0.0f, 0.0f, 1500000 * 0.7f);
            order1.endRot = new Vector3(0.0f, MathHelper.Pi, 0.0f);
            // clockwise is set on this camera order only; the later CameraMoveOrder instances
            // leave it as constructed.
            order1.clockwise = -1.0f;
            order1.speed = 100.0f;
            order1.zoomSpeed = 25.0f;
            order1.endZoom = new Vector3(0.0f, 15000.0f, -150000.0f);
            order1.useTime = true;
            // With useTime on, 0.01 is the shortest time in the method, against 6.0 in trigger2
            // and 1.0 in the later camera moves.
            order1.time = 0.01f;
            result2.moveOrders.Add(order1);

            trigger1.results.Add(result2);

            TriggerResultSpawnUnits result3 = new TriggerResultSpawnUnits();
            // The system id is computed once, while this loader runs, from level.visibleSystem. If
            // the visible system changes before the trigger fires, the spawn still uses the id
            // captured here.
            result3.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result3.number = 12;
            // 1200000.0f - 610000.0f is a constant expression and evaluates to 590000 on x, at z
            // -500000, the lane both fighter groups and most later orders share.
            result3.position = new Vector3(1200000.0f - 610000.0f, 0.0f, -500000.0f);
            result3.owner = "enemy";
            // The type string is also used by the selection filters in trigger2 through trigger9,
            // so renaming it here requires the same change in each of those unitTypes lists.
            result3.type = "UAdvancedFighterGroup1";
            result3.multiplyHealth = true;
            // Spawns at a quarter of normal health with shields zeroed (shieldsFactor 0.0). The
            // maintainMax flags are set alongside the factors; both sides' fighter groups receive
            // identical settings, so the opening fight starts even.
            result3.healthFactor = 0.25f;
            result3.maintainMaxHealth = true;
            result3.multiplyShields = true;
            result3.shieldsFactor = 0.0f;
            result3.maintainMaxShields = true;

            trigger1.results.Add(result3);

            // The variable now refers to a new spawn result; the enemy spawn stays in
            // trigger1.results because the list already holds its reference.
            result3 = new TriggerResultSpawnUnits();
            result3.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result3.number = 12;
            // Player fighters at x 50000, facing the enemy group at 590000, a gap of 540000 along
            // the same z line.
            result3.position = new Vector3(50000.0f, 0.0f, -500000.0f);
            result3.owner = "player";
            result3.type = "UAdvancedFighterGroup1";
            result3.multiplyHealth = true;
            result3.healthFactor = 0.25f;
            result3.maintainMaxHealth = true;
            result3.multiplyShields = true;
            result3.shieldsFactor = 0.0f;
            result3.maintainMaxShields = true;

            trigger1.results.Add(result3);

            // level.triggers receives triggers in construction order; this method relies on
            // idString links, not list position, for the dependencies between them.
            level.triggers.Add(trigger1);

            //Second trigger ***********************************************************
            Trigger trigger2 = new Trigger();
            // Named as the completion target for trigger3 and trigger4, and both check it through
            // TriggerConditionTriggersCompleted.
            trigger2.idString = "introZoom";

            TriggerConditionTriggersCompleted condition2 = new TriggerConditionTriggersCompleted();
            // Must match trigger1's idString exactly; string comparison is the only link between
            // the two triggers.
            condition2.triggerStrings.Add("introScreen");


            trigger2.conditions.Add(condition2);

            TriggerResultCameraMove result1cam = new TriggerResultCameraMove();
            CameraMoveOrder order1cam = new CameraMoveOrder();

            // First real camera framing: x 350000, z -550000, midway between the fighter spawns at
            // 50000 and 590000 on x.
            order1cam.endPos = new Vector3(350000.0f, 0.0f, -550000.0f);
            order1cam.endRot = new Vector3(0.0f, MathHelper.Pi, 0.0f);
            order1cam.speed = 100.0f;
            order1cam.zoomSpeed = 25.0f;
            order1cam.endZoom = new Vector3(0.0f, 200000.0f , -200000f);
            order1cam.useTime = true;
            // A six-second move, the slowest camera order in this method, matching the pace of the
            // intro text shown alongside it.
            order1cam.time = 6.0f;
            result1cam.moveOrders.Add(order1cam);

            trigger2.results.Add(result1cam);

            TriggerResultDisplayImage result2disp = new TriggerResultDisplayImage();
            InterfacePanel imagePanel3 = new InterfacePanel();
            // A small banner (0.05, 0.0, 0.5, 0.1) with no parent, unlike the full-screen title
            // card; its own text "Basic Training" and result2disp.messageString are set
            // separately.
            imagePanel3.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.05, 0.0, 0.5, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            imagePanel3.visible = true;
            imagePanel3.hasText = true;
            imagePanel3.fontSize *= 1.5f;
            imagePanel3.textCentered = false;
            imagePanel3.textCenteredVert = true;
            imagePanel3.objectText = "Basic Training";
            imagePanel3.id = level.levelGame.FindNextNewInterfaceIndex();
            result2disp.imagePanelID = imagePanel3.id;

            level.levelGame.TriggerInterfaceObjects.Add(imagePanel3);

            // Unlike the title card, this result carries text in messageString and types it out,
            // since typeText is true with typingSpeed 30.
            result2disp.messageString = "Tutorial 3: Advanced Combat Tactics";
            result2disp.scale = 1.0f;
            result2disp.typeText = true;
            result2disp.typingSpeed = 30.0f;
            result2disp.timeRemaining = 7.0f;

            trigger2.results.Add(result2disp);

            TriggerResultOrderUnits result3ord = new TriggerResultOrderUnits();
            result3ord.orderType = "formation";
            result3ord.isFormationAttack = false;
            List<Vector3> arcLines2 = new List<Vector3>();

            // Builds the enemy's first arc between two points 240000 apart on z, centred on
            // -500000, the z of the fighter spawns. The returned list is stored in arcLines2 in
            // place of the empty list created on the line above.
            arcLines2 = result3ord.ArcFormationLine(new Vector3(650000.0f, 0.0f, -380000.0f), new Vector3(650000.0f, 0.0f, -620000.0f), 30.0f, 0.7f);

            // Wraps each returned point, in order, into one FormationVector; an empty list from
            // ArcFormationLine would leave formationNodes empty.
            for (int i = 0; i < arcLines2.Count; i++)
            {
                FormationVector formationVec2 = new FormationVector();
                formationVec2.position = arcLines2[i];

                result3ord.formationNodes.Add(formationVec2);
            }

            // Selects by a filter rather than fixed unit ids: whole map, matching both type and
            // owner, so only enemy UAdvancedFighterGroup1 units are chosen whenever the filter is
            // applied.
            result3ord.updateSelectedIDs = true;
            result3ord.triggerUpdateSelectedIDs.entireMap = true;
            result3ord.triggerUpdateSelectedIDs.matchType = true;
            result3ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result3ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result3ord.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger2.results.Add(result3ord);

            level.triggers.Add(trigger2);

            //Third trigger ***********************************************************
            Trigger trigger3 = new Trigger();
            // trigger5 and trigger5b both wait on this idString, so the two fighter-battle
            // outcomes branch from here.
            trigger3.idString = "intro2";

            TriggerConditionTriggersCompleted condition3 = new TriggerConditionTriggersCompleted();
            condition3.triggerStrings.Add("introZoom");

            trigger3.conditions.Add(condition3);

            TriggerResultOrderUnits result4ord = new TriggerResultOrderUnits();
            result4ord.orderType = "formation";
            result4ord.isFormationAttack = false;
            List<Vector3> arcLines3 = new List<Vector3>();

            // A wider second arc, 300000 on z (-350000 to -650000), again centred on -500000 and
            // placed at x 275000, closer to the player's side.
            arcLines3 = result4ord.ArcFormationLine(new Vector3(275000.0f, 0.0f, -350000.0f), new Vector3(275000.0f, 0.0f, -650000.0f), 50.0f, 1.0f);

            for (int i = 0; i < arcLines3.Count; i++)
            {
                FormationVector formationVec3 = new FormationVector();
                formationVec3.position = arcLines3[i];

                result4ord.formationNodes.Add(formationVec3);
            }

            // Overwrites the false set when the order was created, so this formation order ends up
            // as a formation attack.
            result4ord.isFormationAttack = true;
            result4ord.updateSelectedIDs = true;
            result4ord.triggerUpdateSelectedIDs.entireMap = true;
            result4ord.triggerUpdateSelectedIDs.matchType = true;
            result4ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result4ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result4ord.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger3.results.Add(result4ord);

            // trigger3 also gives the enemy group an attack-move to x 300000, after the formation
            // result in the same results list.
            result4ord = new TriggerResultOrderUnits();
            result4ord.orderType = "attackMove";
            result4ord.destination = new Vector3(300000.0f, 0.0f, -500000.0f);
            result4ord.isFormationAttack = false;
            result4ord.updateSelectedIDs = true;
            result4ord.triggerUpdateSelectedIDs.entireMap = true;
            result4ord.triggerUpdateSelectedIDs.matchType = true;
            result4ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result4ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result4ord.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger3.results.Add(result4ord);

            result4ord = new TriggerResultOrderUnits();
            // The player's fighters get a plain move to x 100000 followed by an attack-move to
            // 350000, mirroring the enemy's pair of orders.
            result4ord.orderType = "move";
            result4ord.destination = new Vector3(100000.0f, 0.0f, -500000.0f);
            result4ord.isFormationAttack = false;
            result4ord.updateSelectedIDs = true;
            result4ord.triggerUpdateSelectedIDs.entireMap = true;
            result4ord.triggerUpdateSelectedIDs.matchType = true;
            result4ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result4ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result4ord.triggerUpdateSelectedIDs.owners.Add("player");

            trigger3.results.Add(result4ord);

            result4ord = new TriggerResultOrderUnits();
            result4ord.orderType = "attackMove";
            result4ord.destination = new Vector3(350000.0f, 0.0f, -500000.0f);
            result4ord.isFormationAttack = false;
            result4ord.updateSelectedIDs = true;
            result4ord.triggerUpdateSelectedIDs.entireMap = true;
            result4ord.triggerUpdateSelectedIDs.matchType = true;
            result4ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result4ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result4ord.triggerUpdateSelectedIDs.owners.Add("player"); 

            trigger3.results.Add(result4ord);


            TriggerResultDisplayMessagePanel result4msg = new TriggerResultDisplayMessagePanel();
            result4msg.Init(level.levelGame);
            result4msg.titleString = "Tactical Training";
            // The \n\n pairs in messageString produce blank-line paragraph breaks; the other
            // message panels in this method use the same convention.
            result4msg.messageString = "During battle, you can often gain a tactical advantage by micromanaging your units and positioning them to increase their effectiveness.\n\nThis tutorial will explain how to use the various tools available for advanced unit control.";
            result4msg.buttonString = "Next";
            // Message panels in this method share scale 1.15, fontSize 0.9 and fontType 2;
            // typeText is false, so typingSpeed 90 is carried along unused by the settings here.
            result4msg.scale = 1.15f;
            result4msg.typeText = false;
            result4msg.typingSpeed = 90.0f;
            result4msg.timeRemaining = 10.0f;
            result4msg.fontSize = 0.9f;
            result4msg.fontType = 2;
            // infiniteTime is true, so timeRemaining 10.0 is set but paired with a flag for an
            // open-ended display; the buttonString "Next" is the visible way forward.
            result4msg.infiniteTime = true;
            result4msg.heightScale = 1.0f;
            // Pale gold (241, 227, 159). Every panel with "Next" as buttonString sets this colour,
            // while the ones with "Close" leave textColor as Init left it.
            result4msg.textColor = new Color(241, 227, 159);

            trigger3.results.Add(result4msg);

            level.triggers.Add(trigger3);


            //Fourth trigger ***********************************************************
            Trigger trigger4 = new Trigger();
            trigger4.idString = "secondMoveOrders";

            TriggerConditionTriggersCompleted condition4 = new TriggerConditionTriggersCompleted();
            // Waits on the same predecessor as trigger3, "introZoom", plus a timer, rather than on
            // trigger3 itself.
            condition4.triggerStrings.Add("introZoom");
            trigger4.conditions.Add(condition4);

            TriggerConditionTimer condition5timer = new TriggerConditionTimer();
            // 15.0 on the timer, with tiedToSystem and systemID 1. Alternatives in this method are
            // expressed with TriggerConditionOrConditions (in trigger23); here the timer is a
            // separate entry beside the completion condition.
            condition5timer.timeRemaining = 15.0f;
            condition5timer.tiedToSystem = true;
            condition5timer.systemID = 1;
            trigger4.conditions.Add(condition5timer);

            TriggerResultOrderUnits result5ord = new TriggerResultOrderUnits();
            result5ord.orderType = "formation";
            result5ord.isFormationAttack = false;
            List<Vector3> arcLines5 = new List<Vector3>();

            // Repositions the enemy arc to x 300000, spanning z -375000 to -625000, 250000 long
            // and centred on -500000.
            arcLines5 = result5ord.ArcFormationLine(new Vector3(300000.0f, 0.0f, -375000.0f), new Vector3(300000.0f, 0.0f, -625000.0f), 50.0f, 1.0f);

            for (int i = 0; i < arcLines5.Count; i++)
            {
                FormationVector formationVec3 = new FormationVector();
                formationVec3.position = arcLines5[i];

                result5ord.formationNodes.Add(formationVec3);
            }

            // Sets the value already given when the order was created; this formation order stays
            // a plain formation move.
            result5ord.isFormationAttack = false;
            result5ord.updateSelectedIDs = true;
            result5ord.triggerUpdateSelectedIDs.entireMap = true;
            result5ord.triggerUpdateSelectedIDs.matchType = true;
            result5ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result5ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result5ord.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger4.results.Add(result5ord);

            result5ord = new TriggerResultOrderUnits();
            result5ord.orderType = "attackMove";
            // The same attack-move destination, x 300000, as the enemy attack-move in trigger3.
            result5ord.destination = new Vector3(300000.0f, 0.0f, -500000.0f);
            result5ord.isFormationAttack = false;
            result5ord.updateSelectedIDs = true;
            result5ord.triggerUpdateSelectedIDs.entireMap = true;
            result5ord.triggerUpdateSelectedIDs.matchType = true;
            result5ord.triggerUpdateSelectedIDs.matchPlayer = true;
            result5ord.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result5ord.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger4.results.Add(result5ord);

            level.triggers.Add(trigger4);

            //Fifth trigger *********************************************************
            Trigger trigger5 = new Trigger();
            trigger5.idString = "enemyFightersDestroyed";

            TriggerConditionTriggersCompleted condition6 = new TriggerConditionTriggersCompleted();
            // trigger5 and trigger5b both depend on "intro2" and differ only in which owner's
            // fighters the destroyed-units condition lists.
            condition6.triggerStrings.Add("intro2");
            trigger5.conditions.Add(condition6);

            TriggerConditionUnitsDestroyed condition6dest = new TriggerConditionUnitsDestroyed();
            condition6dest.updateSelectedIDs = true;
            condition6dest.triggerUpdateSelectedIDs.entireMap = true;
            condition6dest.triggerUpdateSelectedIDs.matchPlayer = true;
            condition6dest.triggerUpdateSelectedIDs.matchType = true;
            condition6dest.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            // The condition watches player-owned UAdvancedFighterGroup1 units, even though the
            // idString names the enemy.
            condition6dest.triggerUpdateSelectedIDs.owners.Add("player");
            trigger5.conditions.Add(condition6dest);

            TriggerResultSetSelectable result7sel = new TriggerResultSetSelectable();
            result7sel.selectable = false;
            // Freezes selection of units around the fight: a point and a 500000 radius are given,
            // together with entireMap = true, and no type or owner filter is added.
            result7sel.triggerUpdateSelectedIDs.position = new Vector3(300000.0f, 0.0f, -500000.0f);
            result7sel.triggerUpdateSelectedIDs.radius = 500000.0f;
            result7sel.triggerUpdateSelectedIDs.entireMap = true;
            result7sel.updateSelectedIDs = true;
            trigger5.results.Add(result7sel);

            TriggerResultOrderUnits result8move = new TriggerResultOrderUnits();
            result8move.orderType = "move";
            // Moves units to (-700000, 0, 0), far from the fighting lane at z -500000.
            result8move.destination = new Vector3(-700000.0f, 0.0f, 0.0f);
            result8move.isFormationAttack = false;
            result8move.triggerUpdateSelectedIDs.entireMap = true;
            // Both match flags are off and neither unitTypes nor owners gets an entry, so this
            // order's filter is not narrowed by type or owner.
            result8move.triggerUpdateSelectedIDs.matchType = false;
            result8move.triggerUpdateSelectedIDs.matchPlayer = false;
            result8move.triggerUpdateSelectedIDs.position = new Vector3(300000.0f, 0.0f, -500000.0f);
            result8move.triggerUpdateSelectedIDs.radius = 500000.0f;
            result8move.updateSelectedIDs = true;
            trigger5.results.Add(result8move);

            TriggerResultHideInterface result6hide = new TriggerResultHideInterface();
            // Restores the interface hidden in trigger1; together with allow = true below, control
            // passes back to the player in this trigger.
            result6hide.hide = false;
            trigger5.results.Add(result6hide);

            TriggerResultAllowInput result5input = new TriggerResultAllowInput();
            result5input.allow = true;
            trigger5.results.Add(result5input);

            TriggerResultSpawnUnits result8unit = new TriggerResultSpawnUnits();
            result8unit.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result8unit.number = 5;
            // Five player frigate groups spawn at (550000, -700000), off the fighter lane. Health
            // is left at its spawn value; only shields are zeroed with shieldsFactor 0.0.
            result8unit.position = new Vector3(550000.0f, 0.0f, -700000.0f);
            result8unit.owner = "player";
            // "frigate3GroupU" is the type string that trigger7 through trigger26 use to find
            // these frigates; the later "frigate3Group" without the suffix is a separate type.
            result8unit.type = "frigate3GroupU";
            result8unit.multiplyShields = true;
            result8unit.shieldsFactor = 0.0f;
            result8unit.maintainMaxShields = true;

            trigger5.results.Add(result8unit);

            level.triggers.Add(trigger5);


            //Trigger 5b ************************************************************
            Trigger trigger5b = new Trigger();
            // trigger6 waits on this idString, and trigger7 and trigger9 name it in SatisfyTrigger
            // results.
            trigger5b.idString = "playerFightersDestroyed";

            TriggerConditionTriggersCompleted condition5b = new TriggerConditionTriggersCompleted();
            condition5b.triggerStrings.Add("intro2");
            trigger5b.conditions.Add(condition5b);

            TriggerConditionUnitsDestroyed condition5bdest = new TriggerConditionUnitsDestroyed();
            condition5bdest.updateSelectedIDs = true;
            condition5bdest.triggerUpdateSelectedIDs.entireMap = true;
            condition5bdest.triggerUpdateSelectedIDs.matchPlayer = true;
            condition5bdest.triggerUpdateSelectedIDs.matchType = true;
            condition5bdest.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            // This condition watches enemy-owned fighters, the mirror of trigger5's condition.
            condition5bdest.triggerUpdateSelectedIDs.owners.Add("enemy");
            trigger5b.conditions.Add(condition5bdest);

            TriggerResultDisplayMessagePanel result1msg = new TriggerResultDisplayMessagePanel();
            result1msg.Init(level.levelGame);
            result1msg.titleString = "Combat";
            // The message uses a real ellipsis of three dots and \n\n paragraph breaks; like the
            // others, it is stored exactly as shown.
            result1msg.messageString = "Looks like we lost... that normally doesn't happen, but in a combat situation there is always a chance that your units will target the wrong enemies or your shots will miss and the battle will go the wrong way.\n\nEven with good unit control, it can be risky to rely on a single engagement to resolve a game.";
            result1msg.buttonString = "Next";
            result1msg.scale = 1.15f;
            result1msg.typeText = false;
            result1msg.typingSpeed = 90.0f;
            // 15.0 here against 10.0 on most panels, though infiniteTime is also true.
            result1msg.timeRemaining = 15.0f;
            result1msg.fontSize = 0.9f;
            result1msg.fontType = 2;
            result1msg.infiniteTime = true;
            result1msg.heightScale = 1.0f;
            result1msg.textColor = new Color(241, 227, 159);

            trigger5b.results.Add(result1msg);

            level.triggers.Add(trigger5b);


            //Trigger 6 *************************************************************
            Trigger trigger6 = new Trigger();
            trigger6.idString = "playerFightersDestroyed2";

            TriggerConditionTriggersCompleted condition9 = new TriggerConditionTriggersCompleted();
            // Chains directly off trigger5b, so this cleanup runs only after that branch's message
            // trigger has completed.
            condition9.triggerStrings.Add("playerFightersDestroyed");
            trigger6.conditions.Add(condition9);

            // Destroys the remaining player fighters. causeExplosion is not set here, while
            // trigger9 sets it false explicitly.
            TriggerResultDestroyUnits result9 = new TriggerResultDestroyUnits();
            result9.updateSelectedIDs = true;
            result9.triggerUpdateSelectedIDs.entireMap = true;
            result9.triggerUpdateSelectedIDs.matchPlayer = true;
            result9.triggerUpdateSelectedIDs.matchType = true;
            result9.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");
            result9.triggerUpdateSelectedIDs.owners.Add("player");

            trigger6.results.Add(result9);

            level.triggers.Add(trigger6);

            //Trigger 7 ***************************************************************
            Trigger trigger7 = new Trigger();
            trigger7.idString = "enemyFightersDestroyed2";

            TriggerConditionTriggersCompleted condition7 = new TriggerConditionTriggersCompleted();
            // Runs after "enemyFightersDestroyed", that is, after trigger5's condition watching
            // player fighters has completed.
            condition7.triggerStrings.Add("enemyFightersDestroyed");
            trigger7.conditions.Add(condition7);

            TriggerResultOrderUnits result6move = new TriggerResultOrderUnits();
            result6move.orderType = "move";
            // Sends the frigates spawned in trigger5 toward x 400000, the area the later formation
            // and attack triggers use.
            result6move.destination = new Vector3(400000.0f, 0.0f, -500000.0f);
            result6move.isFormationAttack = false;
            result6move.updateSelectedIDs = true;
            result6move.triggerUpdateSelectedIDs.entireMap = true;
            result6move.triggerUpdateSelectedIDs.matchType = true;
            result6move.triggerUpdateSelectedIDs.matchPlayer = true;
            result6move.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            result6move.triggerUpdateSelectedIDs.owners.Add("player");
            trigger7.results.Add(result6move);

            TriggerResultDisplayMessagePanel result6msg = new TriggerResultDisplayMessagePanel();
            result6msg.Init(level.levelGame);
            result6msg.titleString = "Unit Control Panel";
            result6msg.messageString = "Additional ships have been sent to continue the training mission.\n\nSelect the new group of Frigates to continue.";
            result6msg.buttonString = "Close";
            result6msg.scale = 1.15f;
            result6msg.typeText = false;
            result6msg.typingSpeed = 90.0f;
            result6msg.timeRemaining = 10.0f;
            result6msg.fontSize = 0.9f;
            result6msg.fontType = 2;
            result6msg.infiniteTime = true;
            // heightScale 0.5 makes this panel a half-height version of the standard 1.0 message;
            // trigger27 uses the same value.
            result6msg.heightScale = 0.5f;

            trigger7.results.Add(result6msg);

            TriggerResultSatisfyTrigger result6par = new TriggerResultSatisfyTrigger();
            // Names both triggers of the other branch, trigger5b's "playerFightersDestroyed" and
            // trigger6's "playerFightersDestroyed2", through a SatisfyTrigger result.
            result6par.triggerStrings.Add("playerFightersDestroyed");
            result6par.triggerStrings.Add("playerFightersDestroyed2");
            trigger7.results.Add(result6par);

            level.triggers.Add(trigger7);

            //Trigger 8 ***************************************************************
            Trigger trigger8 = new Trigger();
            trigger8.idString = "frigatesSelected";

            TriggerConditionTriggersCompleted condition8 = new TriggerConditionTriggersCompleted();
            // trigger8, trigger9 and trigger10 each add the same completion condition plus a
            // player frigate selection check, so all three become eligible from one player action.
            condition8.triggerStrings.Add("enemyFightersDestroyed");
            trigger8.conditions.Add(condition8);


            TriggerConditionUnitsSelected condition8units = new TriggerConditionUnitsSelected();
            condition8units.updateSelectedIDs = true;
            condition8units.triggerUpdateSelectedIDs.entireMap = true;
            condition8units.triggerUpdateSelectedIDs.matchType = true;
            condition8units.triggerUpdateSelectedIDs.matchPlayer = true;
            // Checks that player "frigate3GroupU" units are selected; the filter is shared word
            // for word with trigger9 and trigger10.
            condition8units.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition8units.triggerUpdateSelectedIDs.owners.Add("player");
            trigger8.conditions.Add(condition8units);

            TriggerResultDisplayMessagePanel result7msg = new TriggerResultDisplayMessagePanel();
            result7msg.Init(level.levelGame);
            result7msg.titleString = "Unit Control Panel";
            result7msg.messageString = "Note that when you have combat units selected, the Unit Commands panel is visible in the bottom left corner of the interface.\n\nThese buttons allow for setting control groups and issuing special move orders. While these buttons can be useful, it is even faster to use the associated hotkeys.";
            result7msg.buttonString = "Next";
            result7msg.scale = 1.15f;
            result7msg.typeText = false;
            result7msg.typingSpeed = 90.0f;
            result7msg.timeRemaining = 10.0f;
            result7msg.fontSize = 0.9f;
            result7msg.fontType = 2;
            result7msg.infiniteTime = true;
            result7msg.heightScale = 1.0f;
            result7msg.textColor = new Color(241, 227, 159);

            trigger8.results.Add(result7msg);

            TriggerResultSatisfyTrigger result7par = new TriggerResultSatisfyTrigger();
            // Names trigger7's idString, so selecting the frigates also produces a SatisfyTrigger
            // result for the trigger that asked for that selection.
            result7par.triggerStrings.Add("enemyFightersDestroyed2");
            trigger8.results.Add(result7par);

            level.triggers.Add(trigger8);

            //Trigger 9 ***************************************************************
            Trigger trigger9 = new Trigger();
            trigger9.idString = "destroyRemainingFighters";

            TriggerConditionTriggersCompleted condition10 = new TriggerConditionTriggersCompleted();
            condition10.triggerStrings.Add("enemyFightersDestroyed");
            trigger9.conditions.Add(condition10);

            // The same selection check as trigger8, combined here with a 15-second timer.
            TriggerConditionUnitsSelected condition8sel = new TriggerConditionUnitsSelected();
            condition8sel.updateSelectedIDs = true;
            condition8sel.triggerUpdateSelectedIDs.entireMap = true;
            condition8sel.triggerUpdateSelectedIDs.matchType = true;
            condition8sel.triggerUpdateSelectedIDs.matchPlayer = true;
            condition8sel.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition8sel.triggerUpdateSelectedIDs.owners.Add("player");
            trigger9.conditions.Add(condition8sel);

            TriggerConditionTimer condition10timer = new TriggerConditionTimer();
            condition10timer.timeRemaining = 15.0f;
            condition10timer.tiedToSystem = true;
            condition10timer.systemID = 1;
            trigger9.conditions.Add(condition10timer);

            TriggerResultDestroyUnits result10dest = new TriggerResultDestroyUnits();
            // causeExplosion false with matchPlayer false and no owners entry: every
            // UAdvancedFighterGroup1 on the map is targeted regardless of owner.
            result10dest.causeExplosion = false;
            result10dest.updateSelectedIDs = true;
            result10dest.triggerUpdateSelectedIDs.entireMap = true;
            result10dest.triggerUpdateSelectedIDs.matchPlayer = false;
            result10dest.triggerUpdateSelectedIDs.matchType = true;
            result10dest.triggerUpdateSelectedIDs.unitTypes.Add("UAdvancedFighterGroup1");

            trigger9.results.Add(result10dest);

            TriggerResultSatisfyTrigger result10par = new TriggerResultSatisfyTrigger();
            // Names the same pair as trigger7, so reaching this point also marks the
            // player-fighter branch through SatisfyTrigger.
            result10par.triggerStrings.Add("playerFightersDestroyed");
            result10par.triggerStrings.Add("playerFightersDestroyed2");
            trigger9.results.Add(result10par);

            level.triggers.Add(trigger9);

            //Trigger 10 ************************************************************
            Trigger trigger10 = new Trigger();
            trigger10.idString = "unitsControlPanelFlashing";

            TriggerConditionTriggersCompleted condition11 = new TriggerConditionTriggersCompleted();
            condition11.triggerStrings.Add("enemyFightersDestroyed");
            trigger10.conditions.Add(condition11);

            TriggerConditionUnitsSelected condition9units = new TriggerConditionUnitsSelected();
            condition9units.updateSelectedIDs = true;
            condition9units.triggerUpdateSelectedIDs.entireMap = true;
            condition9units.triggerUpdateSelectedIDs.matchType = true;
            condition9units.triggerUpdateSelectedIDs.matchPlayer = true;
            condition9units.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition9units.triggerUpdateSelectedIDs.owners.Add("player");
            trigger10.conditions.Add(condition9units);



            TriggerResultDisplayImage result11disp = new TriggerResultDisplayImage();
            InterfacePanel imagePanel4 = new InterfacePanel();
            // A small highlight at (0.0, 0.87, 0.225, 0.13) with no parent; 0.87 + 0.13 = 1.0 on
            // the second and fourth numbers, so it reaches the bottom of the layout range.
            imagePanel4.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.0, 0.87, 0.225, 0.13, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            imagePanel4.visible = true;
            imagePanel4.hasText = false;
            imagePanel4.fontSize *= 1.25f;
            imagePanel4.textCentered = false;
            imagePanel4.textCenteredVert = false;
            imagePanel4.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127);
            imagePanel4.objectText = " ";
            // flashing with a 0.5 flashPeriod. hasText is false, so this panel is only its button
            // texture; the text settings above it are carried along.
            imagePanel4.flashing = true;
            imagePanel4.flashPeriod = 0.5f;
            imagePanel4.id = level.levelGame.FindNextNewInterfaceIndex();
            // Registered like the title card; the id handed to result11disp is again the only link
            // from the result to this panel.
            result11disp.imagePanelID = imagePanel4.id;

            level.levelGame.TriggerInterfaceObjects.Add(imagePanel4);

            result11disp.messageString = " ";
            result11disp.scale = 1.0f;
            result11disp.typeText = false;
            result11disp.typingSpeed = 60.0f;
            result11disp.timeRemaining = 20.0f;
            // infiniteTime is true; the highlight is paired with the "unitsControlPanelFlashing"
            // idString that trigger14 names in its SatisfyTrigger result.
            result11disp.infiniteTime = true;

            trigger10.results.Add(result11disp);

            level.triggers.Add(trigger10);


            //Trigger 11 ************************************************************
            Trigger trigger11 = new Trigger();
            trigger11.idString = "controlGroupsIntro";

            TriggerConditionTriggersCompleted condition12 = new TriggerConditionTriggersCompleted();
            // Waits only on "frigatesSelected"; trigger12 also waits on it, so the control-group
            // explanation and its check both start from that point.
            condition12.triggerStrings.Add("frigatesSelected");
            trigger11.conditions.Add(condition12);

            TriggerResultDisplayMessagePanel result12msg = new TriggerResultDisplayMessagePanel();
            result12msg.Init(level.levelGame);
            result12msg.titleString = "Control Groups";
            result12msg.messageString = "First you should assign the currently selected units to a control group. To do this, while units are selected, hold down the Ctrl key and press one of the number keys or right click one of the number buttons in the Unit Control Panel.";
            result12msg.buttonString = "Close";
            result12msg.scale = 1.15f;
            result12msg.typeText = false;
            result12msg.typingSpeed = 90.0f;
            result12msg.timeRemaining = 10.0f;
            result12msg.fontSize = 0.9f;
            result12msg.fontType = 2;
            result12msg.infiniteTime = true;
            result12msg.heightScale = 1.0f;

            trigger11.results.Add(result12msg);

            TriggerResultSatisfyTrigger result12par = new TriggerResultSatisfyTrigger();
            // Names its own predecessor, trigger8's "frigatesSelected", through SatisfyTrigger.
            result12par.triggerStrings.Add("frigatesSelected");
            trigger11.results.Add(result12par);

            level.triggers.Add(trigger11);


            //Trigger 12 ************************************************************
            Trigger trigger12 = new Trigger();
            trigger12.idString = "frigatesInControlGroup";

            TriggerConditionTriggersCompleted condition13 = new TriggerConditionTriggersCompleted();
            condition13.triggerStrings.Add("frigatesSelected");
            trigger12.conditions.Add(condition13);

            // Adds a control-group check on the same player frigate filter used by the selection
            // conditions.
            TriggerConditionUnitsInControlGroup condition13units = new TriggerConditionUnitsInControlGroup();
            condition13units.updateSelectedIDs = true;
            condition13units.triggerUpdateSelectedIDs.entireMap = true;
            condition13units.triggerUpdateSelectedIDs.matchType = true;
            condition13units.triggerUpdateSelectedIDs.matchPlayer = true;
            condition13units.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition13units.triggerUpdateSelectedIDs.owners.Add("player");
            trigger12.conditions.Add(condition13units);

            TriggerResultDisplayMessagePanel result13msg = new TriggerResultDisplayMessagePanel();
            result13msg.Init(level.levelGame);
            result13msg.titleString = "Control Groups";
            result13msg.messageString = "Once units are added to a control group, you can reselect them at any time by pressing the associated number key or left clicking the number button onscreen.\n\nPressing the number key on the keyboard twice in quick succession will also center the camera on the group.";
            result13msg.buttonString = "Next";
            result13msg.scale = 1.15f;
            result13msg.typeText = false;
            result13msg.typingSpeed = 90.0f;
            result13msg.timeRemaining = 10.0f;
            result13msg.fontSize = 0.9f;
            result13msg.fontType = 2;
            result13msg.infiniteTime = true;
            result13msg.heightScale = 1.0f;
            result13msg.textColor = new Color(241, 227, 159);

            trigger12.results.Add(result13msg);

            TriggerResultSatisfyTrigger result13par = new TriggerResultSatisfyTrigger();
            // Names trigger11's "controlGroupsIntro" once the frigates are in a group, so the
            // explanatory panel's trigger is satisfied by the player's action.
            result13par.triggerStrings.Add("controlGroupsIntro");
            trigger12.results.Add(result13par);

            level.triggers.Add(trigger12);


            //Trigger 13 ************************************************************
            Trigger trigger13 = new Trigger();
            trigger13.idString = "otherOptions";

            TriggerConditionTriggersCompleted condition14 = new TriggerConditionTriggersCompleted();
            // From here to trigger16 each message trigger waits on the one before: otherOptions,
            // formationsIntro, formationsOrder, issueFormationsOrder.
            condition14.triggerStrings.Add("frigatesInControlGroup");
            trigger13.conditions.Add(condition14);

            TriggerResultDisplayMessagePanel result14msg = new TriggerResultDisplayMessagePanel();
            result14msg.Init(level.levelGame);
            result14msg.titleString = "Other Commands";
            result14msg.messageString = "Also in this panel are the commands for Stop, Attack Move, Queue Move and Formation Move. You can see the current hotkeys by mousing over the buttons.\n\nFor now, we will focus on the Formation Move Command.";
            result14msg.buttonString = "Next";
            result14msg.scale = 1.15f;
            result14msg.typeText = false;
            result14msg.typingSpeed = 90.0f;
            result14msg.timeRemaining = 10.0f;
            result14msg.fontSize = 0.9f;
            result14msg.fontType = 2;
            result14msg.infiniteTime = true;
            result14msg.heightScale = 1.0f;
            result14msg.textColor = new Color(241, 227, 159);

            trigger13.results.Add(result14msg);

            level.triggers.Add(trigger13);


            //Trigger 14 ************************************************************
            Trigger trigger14 = new Trigger();
            trigger14.idString = "formationsIntro";

            TriggerConditionTriggersCompleted condition15 = new TriggerConditionTriggersCompleted();
            condition15.triggerStrings.Add("otherOptions");
            trigger14.conditions.Add(condition15);

            TriggerResultDisplayMessagePanel result15msg = new TriggerResultDisplayMessagePanel();
            result15msg.Init(level.levelGame);
            result15msg.titleString = "Formation Move";
            // The misspelling "form indirect fire" is part of the displayed string as stored.
            result15msg.messageString = "The Formation Move Command is particularly useful during battles for spreading out your units and flanking enemy armadas.\n\nBecause most ships use projectile weapons, they are more likely to miss altogether if your units are spread out, while clumping up your ships increases the chance of taking damage form indirect fire. Even units with beam weapons will benefit from smart positioning if you can bring more units into firing range.\n\nThe Formation Drawing mode allows you to trace a line of any shape on the game grid to organize your ships in that formation.";
            result15msg.buttonString = "Next";
            result15msg.scale = 1.15f;
            result15msg.typeText = false;
            result15msg.typingSpeed = 90.0f;
            result15msg.timeRemaining = 10.0f;
            result15msg.fontSize = 0.9f;
            result15msg.fontType = 2;
            result15msg.infiniteTime = true;
            result15msg.heightScale = 1.0f;
            result15msg.textColor = new Color(241, 227, 159);

            trigger14.results.Add(result15msg);

            TriggerResultSatisfyTrigger result15par = new TriggerResultSatisfyTrigger();
            // Names trigger10's flashing-highlight idString through SatisfyTrigger once the
            // formation explanation starts.
            result15par.triggerStrings.Add("unitsControlPanelFlashing");
            trigger14.results.Add(result15par);

            level.triggers.Add(trigger14);


            //Trigger 15 ************************************************************
            Trigger trigger15 = new Trigger();
            trigger15.idString = "formationsOrder";

            TriggerConditionTriggersCompleted condition16 = new TriggerConditionTriggersCompleted();
            condition16.triggerStrings.Add("formationsIntro");
            trigger15.conditions.Add(condition16);

            TriggerResultDisplayMessagePanel result16msg = new TriggerResultDisplayMessagePanel();
            result16msg.Init(level.levelGame);
            result16msg.titleString = "Formation Move";
            // "[moveButton]" appears four times as a bracketed token inside the stored text; it is
            // not expanded in this method, so edits to the sentence should keep the token intact.
            result16msg.messageString = "You can issue a formation order by activating the Formation Drawing button in the bottom left or holding down the Alt key on the keyboard and then holding down the [moveButton] mouse button and dragging where you want your units to move.\n\nYou can also split units into multiple groups by releasing the [moveButton] button and pressing it again to draw additional lines all while still holding down the Alt key. (Release the Alt key only once you have already released the [moveButton] mouse button in order to send the move order.)";
            result16msg.buttonString = "Next";
            result16msg.scale = 1.15f;
            result16msg.typeText = false;
            result16msg.typingSpeed = 90.0f;
            result16msg.timeRemaining = 10.0f;
            result16msg.fontSize = 0.9f;
            result16msg.fontType = 2;
            result16msg.infiniteTime = true;
            result16msg.heightScale = 1.0f;
            result16msg.textColor = new Color(241, 227, 159);

            trigger15.results.Add(result16msg);

            level.triggers.Add(trigger15);

            //Trigger 16 ************************************************************
            Trigger trigger16 = new Trigger();
            trigger16.idString = "issueFormationsOrder";

            TriggerConditionTriggersCompleted condition17 = new TriggerConditionTriggersCompleted();
            condition17.triggerStrings.Add("formationsOrder");
            trigger16.conditions.Add(condition17);

            TriggerResultCameraMove result17cam = new TriggerResultCameraMove();
            CameraMoveOrder order17cam = new CameraMoveOrder();

            order17cam.endPos = new Vector3(300000.0f, 0.0f, -575000.0f);
            // Rotation is zero here and in the later camera moves, while the opening moves used
            // MathHelper.Pi on y.
            order17cam.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            order17cam.speed = 100.0f;
            order17cam.zoomSpeed = 25.0f;
            order17cam.endZoom = new Vector3(0.0f, 200000.0f, -200000f);
            order17cam.useTime = true;
            order17cam.time = 1.0f;           
            
            result17cam.moveOrders.Add(order17cam);

            trigger16.results.Add(result17cam);

            TriggerResultDisplayMessagePanel result17msg = new TriggerResultDisplayMessagePanel();
            result17msg.Init(level.levelGame);
            result17msg.titleString = "Formation Move";
            // The second line holds a bracketed token sequence stored verbatim in messageString;
            // it is not interpreted here, and the trailing \n is part of the string.
            result17msg.messageString = "Issue a formation order now by tracing over the marked area. (Hold Alt + [moveButton] mouse button)\n[image][8.5][8.5][T3_1][b]\n";
            result17msg.buttonString = "Close";
            result17msg.scale = 1.15f;
            result17msg.typeText = false;
            result17msg.typingSpeed = 90.0f;
            result17msg.timeRemaining = 10.0f;
            result17msg.fontSize = 0.9f;
            result17msg.fontType = 2;
            result17msg.infiniteTime = true;
            result17msg.heightScale = 1.0f;

            trigger16.results.Add(result17msg);

            TriggerResultOrderUnits result17ord = new TriggerResultOrderUnits();
            List<Vector3> arcLines17 = new List<Vector3>();

            // The marker arc: x 250000, z -375000 to -625000. trigger17 and trigger18 call
            // ArcFormationLine with the same four arguments, so the shape they check matches the
            // shape drawn.
            arcLines17 = result17ord.ArcFormationLine(new Vector3(250000.0f, 0.0f, -375000.0f), new Vector3(250000.0f, 0.0f, -625000.0f), 50.0f, 0.5f);

            // Starts at index 1 and pairs point i-1 with point i, so N points give N-1 segments
            // and a list of zero or one point draws nothing.
            for (int i = 1; i < arcLines17.Count; i++)
            {
                TriggerResultDisplayLineMarker result17line = new TriggerResultDisplayLineMarker();
                result17line.point2 = arcLines17[i];
                result17line.point1 = arcLines17[i - 1];
                // point1 and point2 are assigned before Init here, the reverse of the message
                // panels, so Init runs with both endpoints already set.
                result17line.Init(level.levelGame);

                trigger16.results.Add(result17line);
            }
            
            level.triggers.Add(trigger16);

            //Trigger 17 ************************************************************
            Trigger trigger17 = new Trigger();
            trigger17.idString = "formationsOrderIssued";

            TriggerConditionTriggersCompleted condition17order = new TriggerConditionTriggersCompleted();
            // Waits on "formationsOrder", the same predecessor as trigger16, so the formation
            // check can become eligible at the same time the markers are set up.
            condition17order.triggerStrings.Add("formationsOrder");
            trigger17.conditions.Add(condition17order);

            TriggerResultOrderUnits result17order = new TriggerResultOrderUnits();
            List<Vector3> arcLines171 = new List<Vector3>();

            // The TriggerResultOrderUnits instance here only supplies ArcFormationLine; it is not
            // added to any results list.
            arcLines171 = result17order.ArcFormationLine(new Vector3(250000.0f, 0.0f, -375000.0f), new Vector3(250000.0f, 0.0f, -625000.0f), 50.0f, 0.5f);

            TriggerConditionFormationMatches condition17form = new TriggerConditionFormationMatches();
            // Assigns the list reference itself; arcLines171 and the condition's arcVectorList are
            // the same List<Vector3> object.
            condition17form.arcVectorList = arcLines171;
            trigger17.conditions.Add(condition17form);

            TriggerResultSatisfyTrigger result18par = new TriggerResultSatisfyTrigger();
            // Names trigger16's "issueFormationsOrder" once a matching formation is detected.
            result18par.triggerStrings.Add("issueFormationsOrder");
            trigger17.results.Add(result18par);

            level.triggers.Add(trigger17);

            //Trigger 18 ************************************************************
            Trigger trigger18 = new Trigger();
            trigger18.idString = "formationsOrderIssuedMessage";

            TriggerConditionTriggersCompleted condition18order = new TriggerConditionTriggersCompleted();
            condition18order.triggerStrings.Add("formationsOrderIssued");
            trigger18.conditions.Add(condition18order);

            TriggerResultOrderUnits result18order = new TriggerResultOrderUnits();
            List<Vector3> arcLines181 = new List<Vector3>();

            // A third independent call with the same arguments, producing a separate list for
            // trigger18's own formation check.
            arcLines181 = result18order.ArcFormationLine(new Vector3(250000.0f, 0.0f, -375000.0f), new Vector3(250000.0f, 0.0f, -625000.0f), 50.0f, 0.5f);

            TriggerConditionFormationMatches condition18form = new TriggerConditionFormationMatches();
            condition18form.arcVectorList = arcLines181;
            trigger18.conditions.Add(condition18form);

            TriggerResultDisplayMessagePanel result19msg = new TriggerResultDisplayMessagePanel();
            result19msg.Init(level.levelGame);
            result19msg.titleString = "Formation Move";
            result19msg.messageString = "Good work. Using formation move orders often will make it easier to effectively organize your forces in battle. You can use formation attack moves by holding Alt and 'A' while drawing formation lines.\n\nYou can also order all selected units to move in formation at the same speed, by right clicking with the Ctrl and Alt keys pressed. (holding and dragging the right mouse button while doing this will allow you to rotate the formation.)\n\nNow that you know about general unit control, you should learn how to utilize specific abilities that certain units have. Click \"Next\" to continue.";
            result19msg.buttonString = "Next";
            result19msg.scale = 1.15f;
            result19msg.typeText = false;
            result19msg.typingSpeed = 90.0f;
            result19msg.timeRemaining = 10.0f;
            result19msg.fontSize = 0.9f;
            result19msg.fontType = 2;
            result19msg.infiniteTime = true;
            result19msg.heightScale = 1.0f;
            result19msg.textColor = new Color(241, 227, 159);

            trigger18.results.Add(result19msg);

            level.triggers.Add(trigger18);

            //Trigger 19 ************************************************************

            Trigger trigger19 = new Trigger();
            trigger19.idString = "sentinelAttack";

            TriggerConditionTriggersCompleted condition19 = new TriggerConditionTriggersCompleted();
            // Depends on "formationsOrderIssued" and, in its SatisfyTrigger result below, names
            // that same idString.
            condition19.triggerStrings.Add("formationsOrderIssued");
            trigger19.conditions.Add(condition19);

            TriggerConditionUnitsInArea condition19area = new TriggerConditionUnitsInArea();
            condition19area.position = new Vector3(300000.0f, 0.0f, -500000.0f);
            // Player frigates within 250000 of (300000, -500000); the formation arc at x 250000
            // lies inside that circle, 50000 from its centre on x.
            condition19area.radius = 250000.0f;
            condition19area.updateSelectedIDs = true;
            condition19area.triggerUpdateSelectedIDs.entireMap = true;
            condition19area.triggerUpdateSelectedIDs.matchType = true;
            condition19area.triggerUpdateSelectedIDs.matchPlayer = true;
            condition19area.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition19area.triggerUpdateSelectedIDs.owners.Add("player");
            trigger19.conditions.Add(condition19area);

            TriggerResultSpawnUnits result19spawn = new TriggerResultSpawnUnits();
            result19spawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            // Two enemy frigate1GroupU groups at half health (0.5) with no shields, placed at x 0
            // on the lane, west of the player frigates.
            result19spawn.number = 2;
            result19spawn.position = new Vector3(0.0f, 0.0f, -500000.0f);
            result19spawn.owner = "enemy";
            result19spawn.type = "frigate1GroupU";
            result19spawn.multiplyHealth = true;
            result19spawn.healthFactor = 0.5f;
            result19spawn.maintainMaxHealth = true;
            result19spawn.multiplyShields = true;
            result19spawn.shieldsFactor = 0.0f;
            result19spawn.maintainMaxShields = true;

            trigger19.results.Add(result19spawn);

            TriggerResultOrderUnits result19order = new TriggerResultOrderUnits();
            result19order.orderType = "attackMove";
            // Attack-moves the new enemies through the player's position to x 400000.
            result19order.destination = new Vector3(400000.0f, 0.0f, -500000.0f);
            result19order.isFormationAttack = false;
            result19order.updateSelectedIDs = true;
            result19order.triggerUpdateSelectedIDs.entireMap = true;
            result19order.triggerUpdateSelectedIDs.matchType = true;
            result19order.triggerUpdateSelectedIDs.matchPlayer = true;
            result19order.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            result19order.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger19.results.Add(result19order);

            TriggerResultSatisfyTrigger result19par = new TriggerResultSatisfyTrigger();
            result19par.triggerStrings.Add("formationsOrderIssued");
            trigger19.results.Add(result19par);

            level.triggers.Add(trigger19);


            //Trigger 20 ************************************************************
            Trigger trigger20 = new Trigger();
            trigger20.idString = "tractorBeamFrigateIntro";

            TriggerConditionTriggersCompleted condition20 = new TriggerConditionTriggersCompleted();
            // Waits on trigger18's message trigger, so the ability explanation begins after the
            // formation praise panel.
            condition20.triggerStrings.Add("formationsOrderIssuedMessage");
            trigger20.conditions.Add(condition20);

            TriggerResultDisplayMessagePanel result20msg = new TriggerResultDisplayMessagePanel();
            result20msg.Init(level.levelGame);
            result20msg.titleString = "Unit Abilities";
            result20msg.messageString = "These Frigates are armed with homing missiles and tractor beams. When attacking, they can be set to either attract or repel enemy ships.\n\nThe attract setting is useful in most cases because it allows the tractor beam frigates to more effectively focus their fire on one ship at a time.";
            result20msg.buttonString = "Next";
            result20msg.scale = 1.15f;
            result20msg.typeText = false;
            result20msg.typingSpeed = 90.0f;
            result20msg.timeRemaining = 10.0f;
            result20msg.fontSize = 0.9f;
            result20msg.fontType = 2;
            result20msg.infiniteTime = true;
            result20msg.heightScale = 1.0f;
            result20msg.textColor = new Color(241, 227, 159);

            trigger20.results.Add(result20msg);

            level.triggers.Add(trigger20);


            //Trigger 21 ************************************************************
            Trigger trigger21 = new Trigger();
            trigger21.idString = "gatlingFrigatesDestroyed";

            TriggerConditionTriggersCompleted condition21 = new TriggerConditionTriggersCompleted();
            condition21.triggerStrings.Add("tractorBeamFrigateIntro");
            trigger21.conditions.Add(condition21); // wait until tractor beam frigate intro message is complete

            TriggerConditionUnitsDestroyed condition21dest = new TriggerConditionUnitsDestroyed();
            condition21dest.updateSelectedIDs = true;
            condition21dest.triggerUpdateSelectedIDs.entireMap = true;
            condition21dest.triggerUpdateSelectedIDs.matchPlayer = true;
            condition21dest.triggerUpdateSelectedIDs.matchType = true;
            condition21dest.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            condition21dest.triggerUpdateSelectedIDs.owners.Add("enemy");
            trigger21.conditions.Add(condition21dest); // wait until the enemy Sentinels are all destroyed

            TriggerResultCameraMove result21cam = new TriggerResultCameraMove();
            CameraMoveOrder order21cam = new CameraMoveOrder();

            // Moves the camera west to x -550000, near where the assault cruisers and gatling
            // frigate groups are spawned below.
            order21cam.endPos = new Vector3(-550000.0f, 0.0f, -565000.0f);
            order21cam.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            order21cam.speed = 100.0f;
            order21cam.zoomSpeed = 25.0f;
            order21cam.endZoom = new Vector3(0.0f, 200000.0f, -200000f);
            order21cam.useTime = true;
            order21cam.time = 1.0f; 

            result21cam.moveOrders.Add(order21cam);

            trigger21.results.Add(result21cam); // move camera to assault cruiser group

            TriggerResultOrderUnits result21order = new TriggerResultOrderUnits();
            result21order.orderType = "formation";
            result21order.isFormationAttack = false;
            List<Vector3> arcLines21 = new List<Vector3>();

            // Same endpoints as the marker arc but with 5f as the third argument where the others
            // pass 30 or 50.
            arcLines21 = result21order.ArcFormationLine(new Vector3(250000.0f, 0.0f, -375000.0f), new Vector3(250000.0f, 0.0f, -625000.0f), 5f, 0.5f);

            for (int i = 0; i < arcLines21.Count; i++)
            {
                FormationVector formationVec1 = new FormationVector();
                formationVec1.position = arcLines21[i];

                result21order.formationNodes.Add(formationVec1);
            }

            result21order.isFormationAttack = true;
            result21order.updateSelectedIDs = true;
            result21order.triggerUpdateSelectedIDs.entireMap = true;
            // matchType is false while unitTypes still lists frigate3GroupU; owners keeps "player"
            // with matchPlayer true.
            result21order.triggerUpdateSelectedIDs.matchType = false;
            result21order.triggerUpdateSelectedIDs.matchPlayer = true;
            result21order.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            result21order.triggerUpdateSelectedIDs.owners.Add("player");

            trigger21.results.Add(result21order); // draw line with remaining tractor beam frigates

            // spawn in new Assault Cruiser group
            TriggerResultSpawnUnits result21spawn = new TriggerResultSpawnUnits();
            result21spawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            // Three enemy uAssaultCruiser at (-700000, -500000), a quarter health and no shields.
            result21spawn.number = 3;
            result21spawn.position = new Vector3(-700000.0f, 0.0f, -500000.0f);
            result21spawn.owner = "enemy";
            result21spawn.type = "uAssaultCruiser";
            result21spawn.multiplyHealth = true;
            result21spawn.healthFactor = 0.25f;
            result21spawn.maintainMaxHealth = true;
            result21spawn.multiplyShields = true;
            result21spawn.shieldsFactor = 0.0f;
            result21spawn.maintainMaxShields = true;

            trigger21.results.Add(result21spawn);

            result21spawn = new TriggerResultSpawnUnits();
            result21spawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result21spawn.number = 1;
            // -500000 + 10000 puts this frigate3Group at z -490000; the next spawn uses -510000,
            // so the two sit 20000 apart straddling the lane.
            result21spawn.position = new Vector3(-500000.0f, 0.0f, -500000.0f + 10000.0f);
            result21spawn.owner = "player";
            // "frigate3Group" without the U is the type string trigger23's filters use to find
            // these two player groups.
            result21spawn.type = "frigate3Group";
            result21spawn.multiplyHealth = true;
            result21spawn.healthFactor = 0.25f;
            result21spawn.maintainMaxHealth = true;
            result21spawn.multiplyShields = true;
            result21spawn.shieldsFactor = 0.0f;
            result21spawn.maintainMaxShields = true;

            trigger21.results.Add(result21spawn);

            result21spawn = new TriggerResultSpawnUnits();
            result21spawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result21spawn.number = 1;
            result21spawn.position = new Vector3(-500000.0f, 0.0f, -500000.0f - 10000.0f);
            result21spawn.owner = "player";
            result21spawn.type = "frigate3Group";
            result21spawn.multiplyHealth = true;
            result21spawn.healthFactor = 0.25f;
            result21spawn.maintainMaxHealth = true;
            result21spawn.multiplyShields = true;
            result21spawn.shieldsFactor = 0.0f;
            result21spawn.maintainMaxShields = true;
 
            trigger21.results.Add(result21spawn);

            result21order = new TriggerResultOrderUnits();
            result21order.orderType = "attackMove";
            // Sends the new cruisers from x -700000 to -500000, where the two frigate3Group units
            // were just placed.
            result21order.destination = new Vector3(-500000.0f, 0.0f, -500000.0f);
            result21order.isFormationAttack = false;
            result21order.updateSelectedIDs = true;
            result21order.triggerUpdateSelectedIDs.entireMap = true;
            result21order.triggerUpdateSelectedIDs.matchType = true;
            result21order.triggerUpdateSelectedIDs.matchPlayer = true;
            result21order.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            result21order.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger21.results.Add(result21order); // move new assault cruisers immediately to combat position

            TriggerResultHideInterface result20hide = new TriggerResultHideInterface();
            // Hides the interface and blocks input again for this scripted fight; trigger23
            // restores both.
            result20hide.hide = true;
            trigger21.results.Add(result20hide);

            TriggerResultAllowInput result20input = new TriggerResultAllowInput();
            result20input.allow = false;
            trigger21.results.Add(result20input);

            level.triggers.Add(trigger21);

            //Trigger 22 ************************************************************

            Trigger trigger22 = new Trigger();
            trigger22.idString = "gatlingFrigatesDestroyedMessage";

            TriggerConditionTriggersCompleted condition22 = new TriggerConditionTriggersCompleted();
            // trigger22 and trigger23 both wait on "gatlingFrigatesDestroyed", so the message and
            // the fight-outcome check start together.
            condition22.triggerStrings.Add("gatlingFrigatesDestroyed");
            trigger22.conditions.Add(condition22);

            TriggerResultDisplayMessagePanel result22msg = new TriggerResultDisplayMessagePanel();
            result22msg.Init(level.levelGame);
            result22msg.titleString = "Unit Abilities";
            result22msg.messageString = "However, tractor beams set to attract can be a disadvantage when dealing with close range ships like the Assault Cruiser.";
            result22msg.buttonString = "Next";
            result22msg.scale = 1.15f;
            result22msg.typeText = false;
            result22msg.typingSpeed = 90.0f;
            result22msg.timeRemaining = 10.0f;
            result22msg.fontSize = 0.9f;
            result22msg.fontType = 2;
            result22msg.infiniteTime = true;
            result22msg.heightScale = 1.0f;
            result22msg.textColor = new Color(241, 227, 159);

            trigger22.results.Add(result22msg);

            level.triggers.Add(trigger22);


            //Trigger 23 ************************************************************
            Trigger trigger23 = new Trigger();
            trigger23.idString = "tractorFrigatesDestroyed";

            TriggerConditionTriggersCompleted condition23 = new TriggerConditionTriggersCompleted();
            condition23.triggerStrings.Add("gatlingFrigatesDestroyed");
            trigger23.conditions.Add(condition23);

            TriggerConditionOrConditions condition23orType = new TriggerConditionOrConditions();

            TriggerConditionUnitsDestroyed condition23orTypePart1 = new TriggerConditionUnitsDestroyed();
            condition23orTypePart1.updateSelectedIDs = true;
            // This part limits its search to a circle: entireMap false, 500000 around (-500000,
            // -500000), matching the frigate3Group spawn point.
            condition23orTypePart1.triggerUpdateSelectedIDs.entireMap = false;
            condition23orTypePart1.triggerUpdateSelectedIDs.position = new Vector3(-500000.0f, 0.0f, -500000.0f);
            condition23orTypePart1.triggerUpdateSelectedIDs.radius = 500000.0f;
            condition23orTypePart1.triggerUpdateSelectedIDs.matchPlayer = true;
            condition23orTypePart1.triggerUpdateSelectedIDs.matchType = true;
            condition23orTypePart1.triggerUpdateSelectedIDs.unitTypes.Add("frigate3Group");
            condition23orTypePart1.triggerUpdateSelectedIDs.owners.Add("player");
            condition23orType.orConditions.Add(condition23orTypePart1);

            TriggerConditionUnitsDestroyed condition23orTypePart2 = new TriggerConditionUnitsDestroyed();
            condition23orTypePart2.updateSelectedIDs = true;
            // The second part sets entireMap true while still carrying a position and radius.
            condition23orTypePart2.triggerUpdateSelectedIDs.entireMap = true;
            condition23orTypePart2.triggerUpdateSelectedIDs.position = new Vector3(-500000.0f, 0.0f, -500000.0f);
            condition23orTypePart2.triggerUpdateSelectedIDs.radius = 500000.0f;
            condition23orTypePart2.triggerUpdateSelectedIDs.matchPlayer = true;
            condition23orTypePart2.triggerUpdateSelectedIDs.matchType = true;
            condition23orTypePart2.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            condition23orTypePart2.triggerUpdateSelectedIDs.owners.Add("enemy");
            condition23orType.orConditions.Add(condition23orTypePart2);

            trigger23.conditions.Add(condition23orType); // Check for gatling frigates or assault cruisers destroyed

            TriggerResultDestroyUnits result23kill = new TriggerResultDestroyUnits();
            result23kill.updateSelectedIDs = true;
            result23kill.triggerUpdateSelectedIDs.entireMap = true;
            result23kill.triggerUpdateSelectedIDs.matchPlayer = true;
            result23kill.triggerUpdateSelectedIDs.matchType = true;
            result23kill.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            result23kill.triggerUpdateSelectedIDs.owners.Add("enemy");

            // Clears whatever enemy cruisers remain so the next stage starts without them.
            trigger23.results.Add(result23kill); // destroy any remaining assault cruisers

            TriggerResultDestroyUnits result24kill = new TriggerResultDestroyUnits();
            result24kill.updateSelectedIDs = true;
            result24kill.triggerUpdateSelectedIDs.entireMap = false;
            // Centre (-700000, -500000) with radius 500000; the frigate3Group units spawned at x
            // -500000 are 200000 from this centre, inside the circle.
            result24kill.triggerUpdateSelectedIDs.position = new Vector3(-700000.0f, 0.0f, -500000.0f);
            result24kill.triggerUpdateSelectedIDs.radius = 500000.0f;
            result24kill.triggerUpdateSelectedIDs.matchPlayer = true;
            result24kill.triggerUpdateSelectedIDs.matchType = true;
            result24kill.triggerUpdateSelectedIDs.unitTypes.Add("frigate3Group");
            result24kill.triggerUpdateSelectedIDs.owners.Add("player");
            
            trigger23.results.Add(result24kill); // destroy any remaining gatling frigates

            TriggerResultSpawnUnits result23spawn1 = new TriggerResultSpawnUnits();
            result23spawn1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result23spawn1.number = 1;
            // -500000.0f - 80000 gives z -580000. The four spawns form two columns, x 370000 and
            // 370000 - 15000 = 355000, and two rows, z -500000 and -580000.
            result23spawn1.position = new Vector3(370000.0f, 0.0f, -500000.0f - 80000);
            result23spawn1.owner = "player";
            // Two uArtilleryCruiser units in the x 370000 column; the frigate4GroupU pair takes
            // the 355000 column.
            result23spawn1.type = "uArtilleryCruiser";
            result23spawn1.multiplyShields = true;
            result23spawn1.shieldsFactor = 0.0f;
            result23spawn1.maintainMaxShields = true;

            trigger23.results.Add(result23spawn1);

            result23spawn1 = new TriggerResultSpawnUnits();
            result23spawn1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result23spawn1.number = 1;
            result23spawn1.position = new Vector3(370000.0f, 0.0f, -500000.0f);
            result23spawn1.owner = "player";
            result23spawn1.type = "uArtilleryCruiser";
            result23spawn1.multiplyShields = true;
            result23spawn1.shieldsFactor = 0.0f;
            result23spawn1.maintainMaxShields = true;

            trigger23.results.Add(result23spawn1);

            result23spawn1 = new TriggerResultSpawnUnits();
            result23spawn1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result23spawn1.number = 1;
            result23spawn1.position = new Vector3(370000.0f - 15000, 0.0f, -500000.0f);
            result23spawn1.owner = "player";
            result23spawn1.type = "frigate4GroupU";
            result23spawn1.multiplyShields = true;
            result23spawn1.shieldsFactor = 0.0f;
            result23spawn1.maintainMaxShields = true;

            trigger23.results.Add(result23spawn1);

            result23spawn1 = new TriggerResultSpawnUnits();
            result23spawn1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result23spawn1.number = 1;
            result23spawn1.position = new Vector3(370000.0f - 15000, 0.0f, -500000.0f - 80000);
            result23spawn1.owner = "player";
            result23spawn1.type = "frigate4GroupU";
            result23spawn1.multiplyShields = true;
            result23spawn1.shieldsFactor = 0.0f;
            result23spawn1.maintainMaxShields = true;

            trigger23.results.Add(result23spawn1);

            TriggerResultOrderUnits result23order = new TriggerResultOrderUnits();
            result23order.orderType = "rotate";
            // Points the new units toward (-400000, -600000); -500000 - 100000 evaluates to
            // -600000.
            result23order.destination = new Vector3(-400000.0f, 0.0f, -500000.0f - 100000);
            result23order.isFormationAttack = false;
            result23order.updateSelectedIDs = true;
            result23order.triggerUpdateSelectedIDs.entireMap = true;
            // Matches every player-owned unit, with no type filter, so the older frigate3GroupU
            // groups are included with the new spawns.
            result23order.triggerUpdateSelectedIDs.matchType = false;
            result23order.triggerUpdateSelectedIDs.matchPlayer = true;
            result23order.triggerUpdateSelectedIDs.owners.Add("player");

            trigger23.results.Add(result23order); // rotate all new units towards assault cruisers

            TriggerResultCameraMove result23cam = new TriggerResultCameraMove();
            CameraMoveOrder order23cam = new CameraMoveOrder();

            // Brings the camera back to x 250000, z -585000, framing the new units at x 355000 to
            // 370000.
            order23cam.endPos = new Vector3(250000.0f, 0.0f, -585000.0f);
            order23cam.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            order23cam.speed = 100.0f;
            order23cam.zoomSpeed = 25.0f;
            order23cam.endZoom = new Vector3(0.0f, 200000.0f, -200000f);
            order23cam.useTime = true;
            order23cam.time = 1.0f; 

            result23cam.moveOrders.Add(order23cam);

            trigger23.results.Add(result23cam);

            TriggerResultHideInterface result21hide = new TriggerResultHideInterface();
            result21hide.hide = false;
            trigger23.results.Add(result21hide);

            TriggerResultAllowInput result21input = new TriggerResultAllowInput();
            result21input.allow = true;
            trigger23.results.Add(result21input);

            TriggerResultSatisfyTrigger result22par = new TriggerResultSatisfyTrigger();
            // Names trigger22's message trigger through SatisfyTrigger at the same time the
            // interface and input are restored.
            result22par.triggerStrings.Add("gatlingFrigatesDestroyedMessage");
            trigger23.results.Add(result22par);

            level.triggers.Add(trigger23);

            //Trigger 24 ************************************************************
            Trigger trigger24 = new Trigger();
            trigger24.idString = "rotateNewUnits";

            TriggerConditionTriggersCompleted condition24 = new TriggerConditionTriggersCompleted();
            // trigger24, trigger25 and trigger26 all wait on "tractorFrigatesDestroyed".
            condition24.triggerStrings.Add("tractorFrigatesDestroyed");
            trigger24.conditions.Add(condition24); // wait until old frigates are destroyed

            // wait 2 more seconds before issuing rotation command
            TriggerConditionTimer condition24timer = new TriggerConditionTimer();
            condition24timer.timeRemaining = 2.0f;
            condition24timer.tiedToSystem = true;
            condition24timer.systemID = 1;
            trigger24.conditions.Add(condition24timer);


            // The same rotation as trigger23, repeated after the two-second timer.
            TriggerResultOrderUnits result24order = new TriggerResultOrderUnits();
            result24order.orderType = "rotate";
            result24order.destination = new Vector3(-400000.0f, 0.0f, -500000.0f - 100000);
            result24order.isFormationAttack = false;
            result24order.updateSelectedIDs = true;
            result24order.triggerUpdateSelectedIDs.entireMap = true;
            result24order.triggerUpdateSelectedIDs.matchType = false;
            result24order.triggerUpdateSelectedIDs.matchPlayer = true;
            result24order.triggerUpdateSelectedIDs.owners.Add("player");

            trigger24.results.Add(result24order); // rotate all new units towards assault cruisers

            level.triggers.Add(trigger24);

            //Trigger 25 ************************************************************
            Trigger trigger25 = new Trigger();
            trigger25.idString = "selectTractorFrigatesAgain";

            TriggerConditionTriggersCompleted condition25 = new TriggerConditionTriggersCompleted();
            condition25.triggerStrings.Add("tractorFrigatesDestroyed");
            trigger25.conditions.Add(condition25); // wait until old frigates are destroyed

            TriggerResultSelectUnits result25sel = new TriggerResultSelectUnits();
            result25sel.updateSelectedIDs = true;
            result25sel.triggerUpdateSelectedIDs.entireMap = true;
            result25sel.triggerUpdateSelectedIDs.matchPlayer = true;
            result25sel.triggerUpdateSelectedIDs.matchType = true;
            result25sel.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            result25sel.triggerUpdateSelectedIDs.owners.Add("player");
            // The selection is cleared before the filter is applied, so only player frigate3GroupU
            // units end up selected.
            result25sel.clearSelectionFirst = true;

            trigger25.results.Add(result25sel); // select all remaining tractor beam frigates

            TriggerResultDisplayMessagePanel result25msg = new TriggerResultDisplayMessagePanel();
            result25msg.Init(level.levelGame);
            result25msg.titleString = "Unit Abilities";
            result25msg.messageString = "To counter the assault cruisers we need to set these tractor beam frigates to repel mode.\n\nDo this now by clicking on the ability button in the bottom bar.";
            result25msg.buttonString = "Close";
            result25msg.scale = 1.15f;
            result25msg.typeText = false;
            result25msg.typingSpeed = 90.0f;
            result25msg.timeRemaining = 10.0f;
            result25msg.fontSize = 0.9f;
            result25msg.fontType = 2;
            result25msg.infiniteTime = true;
            result25msg.heightScale = 1.0f;

            trigger25.results.Add(result25msg);

            TriggerResultDisplayImage result25disp = new TriggerResultDisplayImage();
            InterfacePanel imagePanel5 = new InterfacePanel();
            // A small square highlight at (0.232, 0.86) sized 0.0435 by 0.0775, to the right of
            // the earlier wide highlight whose first value ran from 0.0 to 0.225.
            imagePanel5.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.232, 0.86, 0.0435, 0.0775, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            imagePanel5.visible = true;
            imagePanel5.hasText = false;
            imagePanel5.fontSize *= 1.25f;
            imagePanel5.textCentered = false;
            imagePanel5.textCenteredVert = false;
            imagePanel5.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127);
            imagePanel5.objectText = " ";
            imagePanel5.flashing = true;
            imagePanel5.flashPeriod = 0.5f;
            imagePanel5.id = level.levelGame.FindNextNewInterfaceIndex();
            // Registered with its own id from FindNextNewInterfaceIndex, separate from the
            // control-panel highlight registered in trigger10.
            result25disp.imagePanelID = imagePanel5.id;

            level.levelGame.TriggerInterfaceObjects.Add(imagePanel5);

            result25disp.messageString = " ";
            result25disp.scale = 1.0f;
            result25disp.typeText = false;
            result25disp.typingSpeed = 60.0f;
            result25disp.timeRemaining = 20.0f;
            result25disp.infiniteTime = true;

            trigger25.results.Add(result25disp);

            level.triggers.Add(trigger25);

            //Trigger 26 ************************************************************
            Trigger trigger26 = new Trigger();
            trigger26.idString = "tractorPolaritySet";

            TriggerConditionTriggersCompleted condition26 = new TriggerConditionTriggersCompleted();
            condition26.triggerStrings.Add("tractorFrigatesDestroyed");
            trigger26.conditions.Add(condition26);

            TriggerConditionPolaritySet condition26pol = new TriggerConditionPolaritySet();
            condition26pol.polarity = -1;
            condition26pol.updateSelectedIDs = true;
            condition26pol.triggerUpdateSelectedIDs.entireMap = true;
            condition26pol.triggerUpdateSelectedIDs.matchPlayer = true;
            condition26pol.triggerUpdateSelectedIDs.matchType = true;
            condition26pol.triggerUpdateSelectedIDs.unitTypes.Add("frigate3GroupU");
            condition26pol.triggerUpdateSelectedIDs.owners.Add("player");
            trigger26.conditions.Add(condition26pol); // check for all tractor beam frigates set to repel

            // spawn in new Assault Cruiser group to replace ones destroyed
            TriggerResultSpawnUnits result26spawn = new TriggerResultSpawnUnits();
            result26spawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            result26spawn.number = 3;
            // -500000 - 20000 gives z -520000; the replacement cruisers appear at x -100000,
            // nearer the player than the first wave at -700000.
            result26spawn.position = new Vector3(-100000.0f, 0.0f, -500000.0f - 20000);
            result26spawn.owner = "enemy";
            result26spawn.type = "uAssaultCruiser";
            result26spawn.multiplyHealth = true;
            result26spawn.healthFactor = 0.25f;
            result26spawn.maintainMaxHealth = true;
            result26spawn.multiplyShields = true;
            result26spawn.shieldsFactor = 0.0f;
            result26spawn.maintainMaxShields = true;

            trigger26.results.Add(result26spawn);

            // Placed after the spawn in results; its filter covers every enemy uAssaultCruiser on
            // the map. upgradeType 2 and upgradeCount 1 are passed as given, with buildsInstantly
            // false.
            TriggerResultUpgradeUnits result26upg = new TriggerResultUpgradeUnits();
            result26upg.updateSelectedIDs = true;
            result26upg.triggerUpdateSelectedIDs.entireMap = true;
            result26upg.triggerUpdateSelectedIDs.matchType = true;
            result26upg.triggerUpdateSelectedIDs.matchPlayer = true;
            result26upg.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            result26upg.triggerUpdateSelectedIDs.owners.Add("enemy");
            result26upg.upgradeType = 2;
            result26upg.upgradeCount = 1;
            result26upg.buildsInstantly = false;

            trigger26.results.Add(result26upg);

            TriggerResultOrderUnits result26order = new TriggerResultOrderUnits();
            result26order.orderType = "attackMove";
            // Sends the new cruisers to x 300000, the same point as the enemy attack-moves in
            // trigger3 and trigger4.
            result26order.destination = new Vector3(300000.0f, 0.0f, -500000.0f);
            result26order.isFormationAttack = false;
            result26order.updateSelectedIDs = true;
            result26order.triggerUpdateSelectedIDs.entireMap = true;
            result26order.triggerUpdateSelectedIDs.matchType = true;
            result26order.triggerUpdateSelectedIDs.matchPlayer = true;
            result26order.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            result26order.triggerUpdateSelectedIDs.owners.Add("enemy");

            trigger26.results.Add(result26order); // move new assault cruisers immediately to combat position

            TriggerResultSatisfyTrigger result26par = new TriggerResultSatisfyTrigger();
            // Names trigger25 through SatisfyTrigger once the polarity check on player frigates
            // passes.
            result26par.triggerStrings.Add("selectTractorFrigatesAgain");
            trigger26.results.Add(result26par);

            level.triggers.Add(trigger26);

            //Trigger 27 ************************************************************
            Trigger trigger27 = new Trigger();
            trigger27.idString = "tractorPolaritySetMessage";

            TriggerConditionTriggersCompleted condition27 = new TriggerConditionTriggersCompleted();
            condition27.triggerStrings.Add("tractorPolaritySet");
            trigger27.conditions.Add(condition27);

            TriggerResultDisplayMessagePanel result27msg = new TriggerResultDisplayMessagePanel();
            result27msg.Init(level.levelGame);
            result27msg.titleString = "Unit Abilities";
            result27msg.messageString = "With tractor beams set to repel, you can keep enemy units at a distance where they can't do any damage.";
            result27msg.buttonString = "Close";
            result27msg.scale = 1.15f;
            result27msg.typeText = false;
            result27msg.typingSpeed = 90.0f;
            result27msg.timeRemaining = 10.0f;
            result27msg.fontSize = 0.9f;
            result27msg.fontType = 2;
            result27msg.infiniteTime = true;
            // Half-height panel, like trigger7's.
            result27msg.heightScale = 0.5f;

            trigger27.results.Add(result27msg);

            level.triggers.Add(trigger27);


            //Trigger 28 ************************************************************
            Trigger trigger28 = new Trigger();
            trigger28.idString = "bombsDestroyed2";

            TriggerConditionTriggersCompleted condition28 = new TriggerConditionTriggersCompleted();
            // Waits on trigger26 and on every enemy uAssaultCruiser being destroyed, and its only
            // result names trigger27.
            condition28.triggerStrings.Add("tractorPolaritySet");
            trigger28.conditions.Add(condition28);

            TriggerConditionUnitsDestroyed condition28bomb = new TriggerConditionUnitsDestroyed();
            condition28bomb.updateSelectedIDs = true;
            condition28bomb.triggerUpdateSelectedIDs.entireMap = true;
            condition28bomb.triggerUpdateSelectedIDs.matchPlayer = true;
            condition28bomb.triggerUpdateSelectedIDs.matchType = true;
            condition28bomb.triggerUpdateSelectedIDs.unitTypes.Add("uAssaultCruiser");
            condition28bomb.triggerUpdateSelectedIDs.owners.Add("enemy");
            trigger28.conditions.Add(condition28bomb);

            TriggerResultSatisfyTrigger result28par = new TriggerResultSatisfyTrigger();
            result28par.triggerStrings.Add("tractorPolaritySetMessage");
            trigger28.results.Add(result28par);

            level.triggers.Add(trigger28);


            //Trigger 29 ************************************************************
            Trigger trigger29 = new Trigger();
            trigger29.idString = "objectivesComplete";

            TriggerConditionTriggersCompleted condition29 = new TriggerConditionTriggersCompleted();
            // Final chain: objectivesComplete waits on "bombsDestroyed2", and goToTutorialMenu
            // waits on "objectivesComplete".
            condition29.triggerStrings.Add("bombsDestroyed2");
            trigger29.conditions.Add(condition29);

            TriggerResultDisplayImage result29disp = new TriggerResultDisplayImage();
            InterfacePanel imagePanel6 = new InterfacePanel();
            // A centred completion panel (0.25, 0.2, 0.5, 0.35) with no parent; its three text
            // children and the button are nested in it below.
            imagePanel6.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.25, 0.2, 0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            imagePanel6.visible = true;
            imagePanel6.hasText = true;
            imagePanel6.fontSize *= 1.25f;
            imagePanel6.textCentered = true;
            imagePanel6.textCenteredVert = true;
            imagePanel6.fontType = 2;
            // autoFormat is set on this panel and on each text child, while the earlier panels
            // leave it unset.
            imagePanel6.autoFormat = true;
            imagePanel6.textColor = new Microsoft.Xna.Framework.Color(237, 237, 64);
            imagePanel6.objectText = " ";
            // alpha is set explicitly here, on this panel only.
            imagePanel6.alpha = 1.0f;
            imagePanel6.id = level.levelGame.FindNextNewInterfaceIndex();
            result29disp.imagePanelID = imagePanel6.id;

            level.levelGame.TriggerInterfaceObjects.Add(imagePanel6);

            result29disp.messageString = "";
            result29disp.scale = 1.0f;
            result29disp.typeText = false;
            result29disp.typingSpeed = 120.0f;
            result29disp.timeRemaining = 20.0f;
            result29disp.infiniteTime = true;

            InterfacePanel imagePanel7 = new InterfacePanel();

            // These children pass "" and "text" as their first two arguments and take their size
            // from GraphicsDevice.Viewport rather than PreferredBackBuffer, unlike the other
            // panels in this method.
            imagePanel7.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.02, 0.035, 0.96, 0.15, "MM\\BlankExtraWideButtonUp", imagePanel6, level.levelGame.mainInterface.interfaceController);
            imagePanel7.hasText = true;
            // The title row spans 0.035 plus 0.15, ending at 0.185, the second layout value where
            // the body text panel starts.
            imagePanel7.objectText = "Objectives Complete";
            imagePanel7.textColor = new Color(237, 217, 127);
            imagePanel7.fontType = 2;
            imagePanel7.fontSize *= 1.25f;
            imagePanel7.textCentered = true;
            imagePanel7.textCenteredVert = true;
            imagePanel7.autoFormat = true;

            imagePanel6.interfaceObjects.Add(imagePanel7);

            imagePanel7 = new InterfacePanel();

            imagePanel7.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", imagePanel6, level.levelGame.mainInterface.interfaceController);
            imagePanel7.hasText = true;
            imagePanel7.objectText = "Congratulations, you have completed the tutorial.";
            imagePanel7.textColor = new Color(237, 217, 127);
            imagePanel7.fontType = 2;
            // Multiplying by 1.0f leaves Init's font size unchanged.
            imagePanel7.fontSize *= 1.0f;
            imagePanel7.textCentered = true;
            imagePanel7.textCenteredVert = true;
            imagePanel7.autoFormat = true;

            imagePanel6.interfaceObjects.Add(imagePanel7);

            imagePanel7 = new InterfacePanel();

            // Covers nearly the whole parent (0.035 plus 0.93 = 0.965) and is added after the
            // title and body, with a single space as its text.
            imagePanel7.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", imagePanel6, level.levelGame.mainInterface.interfaceController);
            imagePanel7.hasText = true;
            imagePanel7.objectText = " ";
            imagePanel7.textColor = new Color(237, 217, 127);
            imagePanel7.fontType = 2;
            imagePanel7.fontSize *= 1.0f;
            imagePanel7.textCentered = true;
            imagePanel7.textCenteredVert = true;
            imagePanel7.autoFormat = true;

            imagePanel6.interfaceObjects.Add(imagePanel7);

            InterfaceButton imagePanel8 = new InterfaceButton();

            // A button placed at 0.81 in both first numbers, with sizes 0.175 and 0.15, so it ends
            // at 0.985 and 0.96 inside the parent.
            imagePanel8.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", imagePanel6, level.levelGame.mainInterface.interfaceController);
            // InitButton supplies the pressed texture after Init has loaded the normal one.
            imagePanel8.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            imagePanel8.visible = true;
            imagePanel8.hasText = true;
            imagePanel8.fontSize *= 1.25f;
            imagePanel8.textCentered = true;
            imagePanel8.textCenteredVert = true;
            imagePanel8.objectText = "Continue";
            imagePanel8.id = level.levelGame.FindNextNewInterfaceIndex();

            // result29disp keeps the button's id in skipButtonID, separate from imagePanelID,
            // which names the panel itself.
            result29disp.skipButtonID = imagePanel8.id;

            level.levelGame.TriggerInterfaceObjects.Add(imagePanel8);

            // The only object in this method that is both registered in TriggerInterfaceObjects
            // with its own id and nested as a child of another panel.
            imagePanel6.interfaceObjects.Add(imagePanel8);

            trigger29.results.Add(result29disp);

            level.triggers.Add(trigger29);


            //Trigger 30 ************************************************************
            Trigger trigger30 = new Trigger();
            trigger30.idString = "goToTutorialMenu";

            TriggerConditionTriggersCompleted condition30 = new TriggerConditionTriggersCompleted();
            condition30.triggerStrings.Add("objectivesComplete");
            trigger30.conditions.Add(condition30);

            TriggerResultChangeScreen result30chan = new TriggerResultChangeScreen();
            // 13 is passed as given; it is the last value this method sets before the final
            // trigger is appended.
            result30chan.nextScreen = 13;

            trigger30.results.Add(result30chan);

            level.triggers.Add(trigger30);

        }
    }
}
