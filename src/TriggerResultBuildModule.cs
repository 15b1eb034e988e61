/*
 * For each watched Command Center, fills in the build request fields a player's placement would
 * set, then forces the center's own Update several times in the same call. This lets the module be
 * placed within one trigger update. The result runs once and then marks itself satisfied.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Has the Command Centers in selectedIDs build the module unitTypeToBuild at their position
    /// plus buildOffset, turned by rotation, the way a preset station is built (at once with
    /// buildsInstantly).
    /// </summary>
    [Serializable]
    public class TriggerResultBuildModule : TriggerResult
    {
        public string unitTypeToBuild = "";
        public Vector3 buildOffset = new Vector3(0, 0, 0);
        public float rotation;
        public bool buildsInstantly;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // Replaces the watched list with a copy of the picker's result.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // IDs that are missing or do not belong to a CommandCenter are skipped.
                    if (index != -1 && game.ActiveObjects[index] is CommandCenter)
                    {
                        CommandCenter commandCenter = (CommandCenter)game.ActiveObjects[index];
                        // The same three-update build handshake as CommandCenter.BuildPresetStation,
                        // then three more updates to refresh the nodes.
                        commandCenter.buildsInstantly = buildsInstantly;
                        commandCenter.objectToBuild = unitTypeToBuild;
                        commandCenter.objectToBuildChanged = true;
                        // The offset is added without rotation: a center at (1000, 0, 500) with
                        // buildOffset (200, 0, 0) builds at (1200, 0, 500), whichever way the
                        // center faces.
                        commandCenter.cursorPos = commandCenter.position + buildOffset;
                        commandCenter.buildAI = true;
                        commandCenter.ghostRotation = rotation;
                        // All the forced updates reuse the same game.time in one frame.
                        commandCenter.Update(game.time);
                        commandCenter.Update(game.time);
                        commandCenter.Update(game.time);
                        commandCenter.needsModuleCheck = 3;
                        commandCenter.Update(game.time);
                        commandCenter.Update(game.time);
                        commandCenter.Update(game.time);
                        // Targets picked up during the forced updates are cleared so they do not
                        // carry over.
                        commandCenter.targetObjects.Clear();
                        // The flag is set back to false, not to its earlier value, so a center
                        // that had buildsInstantly on loses it.
                        commandCenter.buildsInstantly = false;
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
