/*
 * Rewrites the title and body text shown by another trigger's message panels. On Update, unless
 * the result is already satisfied, it finds each trigger whose idString equals targetTrigger and,
 * for each of that trigger's displayMessagePanel results, sets the text of the interface objects
 * whose ids match the title and text panel ids. It then marks itself satisfied, so later Updates
 * skip the rewrite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultChangeEndMessage: TriggerResult
    {
        /// <summary>
        /// Defaults target the trigger with idString "victoryConditions" and supply a victory title
        /// and message.
        /// </summary>
        public string targetTrigger = "victoryConditions";
        public string titleString = "Victory";
        public string messageString = "You are victorious.";

        public override void Init(Game1 game)
        {
            base.Init(game);
        }

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.level1.triggers.Count; i++)
                {
                    if (game.level1.triggers[i].idString == targetTrigger)
                    {
                        for (int j = 0; j < game.level1.triggers[i].results.Count; j++)
                        {
                            // The cast below relies on results typed "displayMessagePanel" being
                            // TriggerResultDisplayMessagePanel instances; any other class throws.
                            if (game.level1.triggers[i].results[j].type == "displayMessagePanel")
                            {
                                TriggerResultDisplayMessagePanel newTrigger = (TriggerResultDisplayMessagePanel)game.level1.triggers[i].results[j];
                                for (int k=0;k < game.TriggerInterfaceObjects.Count;k++)
                                {
                                    if (game.TriggerInterfaceObjects[k].id == newTrigger.titlePanelID)
                                    {
                                        game.TriggerInterfaceObjects[k].objectText = titleString;
                                    }
                                    // Not an else branch: if both panel ids are equal, that object
                                    // ends up with messageString.
                                    if (game.TriggerInterfaceObjects[k].id == newTrigger.textPanelID)
                                    {
                                        game.TriggerInterfaceObjects[k].objectText = messageString;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set even when no trigger matched, so a missing target is never retried.
            state = "satisfied";
            base.Update(game);
        }

        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
