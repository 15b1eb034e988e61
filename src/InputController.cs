/*
 * Plays a randomly chosen spoken reply when a cruiser is selected, and sets the edge-scroll speed
 * used while a box selection is being dragged. The voice picker gives each phrase a weight and
 * damps the two most recently played ones, so the same reply rarely repeats. It then updates the
 * shared lastVoiceFilename history that the next call reads. The scroll-speed method must run
 * every update, because it accumulates elapsed time.
 */
using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public partial class InputController
    {
        public void PlayVoiceEffectSelectCruiser(Game1 game, string inOrderType)
        {
            Random randomGen = new Random(game.RandomSeed());
            string chosenPhrase = "Sounds\\VE\\M8\\Affirmative";

            List<CampaignNodeChance> phraseList;
            phraseList = new List<CampaignNodeChance>();
            CampaignNodeChance tempPhrase;
            tempPhrase = new CampaignNodeChance();
            tempPhrase.nodeType = "Sounds\\VE\\M5\\AtYourService";
            tempPhrase.chances = 10;
            phraseList.Add(tempPhrase);
            
            tempPhrase = new CampaignNodeChance();
            tempPhrase.nodeType = "Sounds\\VE\\M5\\ImHereCommander";
            tempPhrase.chances = 10;
            phraseList.Add(tempPhrase);

            tempPhrase = new CampaignNodeChance();
            tempPhrase.nodeType = "Sounds\\VE\\M5\\ReadyForBattle";
            tempPhrase.chances = 10;
            phraseList.Add(tempPhrase);

            tempPhrase = new CampaignNodeChance();
            tempPhrase.nodeType = "Sounds\\VE\\M5\\WhatsThePlan";
            tempPhrase.chances = 10;
            phraseList.Add(tempPhrase);

            tempPhrase = new CampaignNodeChance();
            tempPhrase.nodeType = "Sounds\\VE\\M5\\YouHailed";
            tempPhrase.chances = 10;
            phraseList.Add(tempPhrase);
                                                



            // The phrase before last gets weight 0 and the last one gets a quarter of its weight,
            // truncated: 10 becomes 2. If both history slots hold the same phrase, it ends at 0.
            for (int p = 0; p < phraseList.Count; p++)
            {
                if (lastVoiceFilename2 == phraseList[p].nodeType)
                {
                    phraseList[p].chances = 0;
                }
                if (lastVoiceFilename == phraseList[p].nodeType)
                {
                    phraseList[p].chances = (int)(phraseList[p].chances * 0.25f);
                }
            }


            // With two distinct recent phrases, the weights sum to 10+10+10+2+0 = 42.
            int tempTotalPercent = 0;
            for (int i = 0; i < phraseList.Count; i++)
            {
                tempTotalPercent += phraseList[i].chances;
            }

            int tempGenInt;
            tempGenInt = randomGen.Next(0, tempTotalPercent);

            // This is a cumulative weight walk. With weights 10,10,10, a roll of 23 passes 10 and
            // 20 and stops at the third phrase, where the running total is 30.
            int tempLowestTotalGrabbed = 0;
            for (int k = 0; k < phraseList.Count; k++)
            {
                tempLowestTotalGrabbed += phraseList[k].chances;
                if (tempGenInt < tempLowestTotalGrabbed)
                {
                    chosenPhrase = phraseList[k].nodeType;
                    // This forces the loop to exit after the first match.
                    k = phraseList.Count + 5;
                }
            }


            // The older history slot is shifted before it is overwritten, so both recent phrases
            // are kept.
            lastVoiceFilename2 = lastVoiceFilename;
            lastVoiceFilename = chosenPhrase;
            //This is the Voice Effect that plays when selecting a Cruiser
            game.soundController.PlaySoundEffect(chosenPhrase, game.cameraPosition, 0.65f, 0.0f, 11, true);
        }


        public void updateBoxSelectEdgeScrollFactor(Game1 game)
        {
            if (game.boxSelectRectangle.Width != 0 && game.boxSelectRectangle.Height != 0)
            {
                // The timer is in seconds and only runs while the selection has nonzero width and
                // height.
                this.timeEdgeScrolling += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                if (this.timeEdgeScrolling < 0.25f)
                {
                    this.boxSelectionEdgeScrollSpeed = 0;
                }
                else if (this.timeEdgeScrolling < 0.5f)
                {
                    // The speed rises linearly from 0 at 0.25 s to 0.5 at 0.5 s. For example, at
                    // 0.4 s it is 0.3.
                    this.boxSelectionEdgeScrollSpeed = ((this.timeEdgeScrolling-0.25f) * 2);
                }
                else
                {
                    this.boxSelectionEdgeScrollSpeed = 0.5f;
                }
            }
            else
            {
                // When no box is being dragged, the timer resets so the next drag starts again
                // with the delay, and the speed returns to full.
                this.timeEdgeScrolling = 0f;
                this.boxSelectionEdgeScrollSpeed = 1f;
            }

        }
    }
}
