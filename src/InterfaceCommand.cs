using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#if !__MOBILE__
using Steamworks;
#endif

namespace EmpyreanFrontier
{
    public class InterfaceCommand
    {
        public int objectId;
        public string objectOwner;
        public int actionID;
    }
}
