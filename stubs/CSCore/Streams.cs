// Stands in for CSCore's stream effects (namespace CSCore.Streams): VolumeSource scales the samples it
// passes on; FadeInOut and LinearFadeStrategy are only held by the music player.

using System;

namespace CSCore.Streams
{
    public class VolumeSource : ISampleSource
    {
        private readonly ISampleSource source;

        public VolumeSource(ISampleSource source)
        {
            this.source = source;
            Volume = 1.0f;
        }

        /// <summary>
        /// Factor applied to every sample read from now on; 1 leaves them as they are.
        /// </summary>
        public float Volume { get; set; }

        public WaveFormat WaveFormat
        {
            get { return source.WaveFormat; }
        }

        public long Length
        {
            get { return source.Length; }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int read = source.Read(buffer, offset, count);
            float volume = Volume;
            for (int i = offset; i < offset + read; i++)
            {
                buffer[i] *= volume;
            }
            return read;
        }

        public void Dispose()
        {
            source.Dispose();
        }
    }

    public class FadeInOut
    {
    }

    public class LinearFadeStrategy
    {
    }
}
