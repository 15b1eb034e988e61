// Stands in for CSCore's WasapiOut (namespace CSCore.SoundOut): plays a 16-bit PCM wave source through
// MonoGame's DynamicSoundEffectInstance, feeding it from the game loop (the instance asks for buffers
// from FrameworkDispatcher.Update). Playback stops by itself once the source is read out and played.

using System;
using Microsoft.Xna.Framework.Audio;

namespace CSCore.SoundOut
{
    public enum PlaybackState
    {
        Stopped,
        Playing,
        Paused,
    }

    public class WasapiOut : IDisposable
    {
        private IWaveSource source;
        private DynamicSoundEffectInstance instance;
        private byte[] buffer;
        private bool sourceEnded;
        private PlaybackState playbackState = PlaybackState.Stopped;

        public PlaybackState PlaybackState
        {
            get
            {
                // Stopped is reached here only when this getter is read after the source is used
                // up and every queued buffer has played. CSCore's WasapiOut notices the end on its
                // own playback thread and raises a Stopped event, which this stub does not have.
                if (playbackState == PlaybackState.Playing && sourceEnded && instance.PendingBufferCount == 0)
                {
                    Stop();
                }
                return playbackState;
            }
        }

        public void Initialize(IWaveSource source)
        {
            Stop();
            if (instance != null)
            {
                instance.Dispose();
            }
            this.source = source;
            instance = new DynamicSoundEffectInstance(source.WaveFormat.SampleRate,
                source.WaveFormat.Channels == 1 ? AudioChannels.Mono : AudioChannels.Stereo);
            instance.BufferNeeded += OnBufferNeeded;
            // A tenth of a second per buffer.
            buffer = new byte[instance.GetSampleSizeInBytes(TimeSpan.FromMilliseconds(100))];
            sourceEnded = false;
        }

        public void Play()
        {
            if (instance != null)
            {
                instance.Play();
                playbackState = PlaybackState.Playing;
            }
        }

        public void Stop()
        {
            if (instance != null)
            {
                instance.Stop();
            }
            playbackState = PlaybackState.Stopped;
        }

        public void Dispose()
        {
            Stop();
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }

        private void OnBufferNeeded(object sender, EventArgs e)
        {
            if (sourceEnded)
            {
                return;
            }
            int filled = 0;
            while (filled < buffer.Length)
            {
                int read = source.Read(buffer, filled, buffer.Length - filled);
                if (read <= 0)
                {
                    sourceEnded = true;
                    break;
                }
                filled += read;
            }
            filled -= filled % source.WaveFormat.BlockAlign;
            if (filled > 0)
            {
                instance.SubmitBuffer(buffer, 0, filled);
            }
        }
    }
}
