/*
 * Holds a list of GameObjects named selectionObjects, which starts empty; the constructor does
 * nothing further.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class FormationGroup
    {

        public List<GameObject> selectionObjects = new List<GameObject>();

        public FormationGroup()
        {
        }
    }
}
