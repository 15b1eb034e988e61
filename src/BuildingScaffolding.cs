using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using CSCore;
using CSCore.Codecs;
using CSCore.MediaFoundation;
using CSCore.Codecs.WAV;
using CSCore.SoundOut;
using CSCore.Streams;
using CSCore.Streams.Effects;
using CSCore.CoreAudioAPI;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds no state or behaviour; the constructor is empty.
    /// </summary>
    class BuildingScaffolding
    {
        public BuildingScaffolding()
        {
        }
    }
}
