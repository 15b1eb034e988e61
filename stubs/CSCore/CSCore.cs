// Stands in for the CSCore audio library (namespace CSCore): the audio formats and source interfaces,
// and the conversions between 16-bit PCM wave sources and float sample sources that the music player uses.

using System;

namespace CSCore
{
    public class WaveFormat
    {
        public WaveFormat(int sampleRate, int bits, int channels)
        {
            SampleRate = sampleRate;
            BitsPerSample = bits;
            Channels = channels;
        }

        public int SampleRate { get; private set; }
        public int BitsPerSample { get; private set; }
        public int Channels { get; private set; }

        public int BlockAlign
        {
            get { return Channels * BitsPerSample / 8; }
        }

        public int BytesPerSecond
        {
            get { return SampleRate * BlockAlign; }
        }
    }

    public interface IAudioSource : IDisposable
    {
        WaveFormat WaveFormat { get; }

        /// <summary>
        /// In bytes for a wave source, in samples (all channels) for a sample source.
        /// </summary>
        long Length { get; }
    }

    public interface IWaveSource : IAudioSource
    {
        int Read(byte[] buffer, int offset, int count);
    }

    public interface ISampleSource : IAudioSource
    {
        int Read(float[] buffer, int offset, int count);
    }

    public static class Extensions
    {
        public static TimeSpan GetLength(this IAudioSource source)
        {
            long bytes = source is ISampleSource ? source.Length * 4 : source.Length;
            int bytesPerSecond = source.WaveFormat.SampleRate * source.WaveFormat.Channels * (source is ISampleSource ? 4 : source.WaveFormat.BitsPerSample / 8);
            return TimeSpan.FromMilliseconds(bytes * 1000.0 / bytesPerSecond);
        }

        public static IWaveSource ToWaveSource(this ISampleSource source)
        {
            return new SampleToPcm16(source);
        }

        public static ISampleSource ToSampleSource(this IWaveSource source)
        {
            return new Pcm16BitToSample(source);
        }
    }

    /// <summary>
    /// Float samples in, 16-bit PCM bytes out.
    /// </summary>
    internal sealed class SampleToPcm16 : IWaveSource
    {
        private readonly ISampleSource source;
        private float[] samples = new float[0];

        internal SampleToPcm16(ISampleSource source)
        {
            this.source = source;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 16, source.WaveFormat.Channels);
        }

        public WaveFormat WaveFormat { get; private set; }

        public long Length
        {
            get { return source.Length * 2; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int wanted = count / 2;
            if (samples.Length < wanted)
            {
                samples = new float[wanted];
            }
            int read = source.Read(samples, 0, wanted);
            for (int i = 0; i < read; i++)
            {
                short value = (short)(Math.Clamp(samples[i], -1.0f, 1.0f) * short.MaxValue);
                buffer[offset + i * 2] = (byte)value;
                buffer[offset + i * 2 + 1] = (byte)(value >> 8);
            }
            return read * 2;
        }

        public void Dispose()
        {
            source.Dispose();
        }
    }

    /// <summary>
    /// 16-bit PCM bytes in, float samples out.
    /// </summary>
    internal sealed class Pcm16BitToSample : ISampleSource
    {
        private readonly IWaveSource source;
        private byte[] bytes = new byte[0];

        internal Pcm16BitToSample(IWaveSource source)
        {
            // Only 16-bit sources are taken here. CSCore's own ToSampleSource also converts 8, 24
            // and 32-bit PCM and float sources instead of throwing.
            if (source.WaveFormat.BitsPerSample != 16)
            {
                throw new NotSupportedException("Only 16-bit PCM sources are converted.");
            }
            this.source = source;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 32, source.WaveFormat.Channels);
        }

        public WaveFormat WaveFormat { get; private set; }

        public long Length
        {
            get { return source.Length / 2; }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            if (bytes.Length < count * 2)
            {
                bytes = new byte[count * 2];
            }
            int read = source.Read(bytes, 0, count * 2) / 2;
            for (int i = 0; i < read; i++)
            {
                buffer[offset + i] = (short)(bytes[i * 2] | (bytes[i * 2 + 1] << 8)) / 32768.0f;
            }
            return read;
        }

        public void Dispose()
        {
            source.Dispose();
        }
    }
}
