/*
 * Holds the playback state of one sound: its name, loaded SoundEffect and instance, timers,
 * priority, 3D emitter and position. InitSound renames the entry, clears hasPlayed and passes the
 * volume through SetVolume, so the volume rules apply on every initialisation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace EmpyreanFrontier
{
    public class SoundEffectData
    {
        public string soundName = "unknown";
        public bool isVoice;
        public bool isNotification;
        public SoundEffectInstance soundEffect;
        public SoundEffect soundEffect2;
        public float timePlaying;
        public float delayCountdown;
        public int priority;
        public bool soundActive;
        public AudioEmitter emitter = new AudioEmitter();
        public float volume = 1.0f;
        public Vector3 soundPosition = new Vector3(0, 0, 0);
        public bool hasPlayed;
        public bool justAdded;
        public float cameraSoundOffset = 100000;

        public void InitSound(string sName, float inVolume)
        {
            soundName = sName;
            hasPlayed = false;
            SetVolume(inVolume);
        }
        public void SetVolume(float inVolume)
        {
            cameraSoundOffset = 100000;
            volume = inVolume;
            // Volume is capped at 1.0 and any excess widens cameraSoundOffset instead; 1.5 gives
            // volume 1.0 and an offset of 150000.
            if (inVolume > 1.0f)
            {
                volume = 1.0f;
                cameraSoundOffset = 100000 + 100000 * (inVolume - 1.0f);
            }
        }
    }
}
