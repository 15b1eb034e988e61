/*
 * Describes a level that places its planet at a fixed position after base initialization. Each
 * update, it adds the frame's elapsed time to levelTime before running the base update.
 */
using System;

namespace EmpyreanFrontier
{
    public class Level1 : Level
    {
        #region Initialization

        public void Initialize(Game1 game1, int LType, String LtypeString, String LtypeString2)
        {
            base.Initialize(game1, LType, LtypeString, LtypeString2);
            // Assigned after base.Initialize, so this position stays the final value.
            this.planetLocation = new Microsoft.Xna.Framework.Vector3(450000, 0, -250000);
        }

        public void InitRandomMap(Game1 game1)
        {
        }
        #endregion Initialization

        #region Update
        public override void Update(Game1 game1)
        {
            bool SunPresent = false;
            for (int i = 0; i < game1.ActiveObjects.Count; i++)
            {
                if (game1.ActiveObjects[i].typeOfObject == "planet")
                {
                    SunPresent = true;
                }
            }
            // Converts the millisecond part of the elapsed time to seconds: a 16 ms frame adds
            // 0.016 to levelTime.
            levelTime += (game1.time.ElapsedGameTime.Milliseconds / 1000f);
            base.Update(game1);
        }
        #endregion
    }
}
