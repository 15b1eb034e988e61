/*
 * Trigger result that wipes out everything one owner holds in a single pass: owned celestial
 * bodies are handed to "neutral", single units have their health set to 0 and groups have each
 * member's health set to 0. With causeExplosion false, each destroyed object's own causeExplosion
 * flag is cleared too. The pass runs only while state is not "satisfied", and the state is set to
 * satisfied right after, so later updates do nothing.
 */
using System;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultDestroyPlayerUnits : TriggerResult
    {
        public string owner;
        public bool causeExplosion = true;
        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].owner == owner)
                    {
                        if (game.ActiveObjects[i].isCelestialBody == true)
                        {
                            game.ActiveObjects[i].owner = "neutral";
                        }
                        else
                        {
                            // A group's members are zeroed rather than the group object, whose own
                            // health is left as it is.
                            if (game.ActiveObjects[i].isGroup == false)
                            {
                                game.ActiveObjects[i].currentHealth = 0;
                                // The flag is only ever cleared here; when causeExplosion is true
                                // each object keeps its current setting.
                                if (causeExplosion == false)
                                {
                                    game.ActiveObjects[i].causeExplosion = false;
                                }
                            }
                            else
                            {
                                for (int j = 0; j < game.ActiveObjects[i].selectionObjects.Count; j++)
                                {
                                    game.ActiveObjects[i].selectionObjects[j].currentHealth = 0;
                                    if (causeExplosion == false)
                                    {
                                        game.ActiveObjects[i].selectionObjects[j].causeExplosion = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set even when no objects matched, so an owner with nothing left still completes the
            // result.
            state = "satisfied";
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Microsoft.Xna.Framework.Matrix viewMatrix, Microsoft.Xna.Framework.Matrix projectionMatrix)
        {
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }

    }


}
