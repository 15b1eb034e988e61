// Stands in for CSCore's CodecFactory (namespace CSCore.Codecs): opens a music file for playback. Only
// Ogg Vorbis is read, decoded by NVorbis (the decoder MonoGame itself uses for songs).

using System;
using NVorbis;

namespace CSCore.Codecs
{
    public class CodecFactory
    {
        private static readonly CodecFactory instance = new CodecFactory();

        public static CodecFactory Instance
        {
            get { return instance; }
        }

        public IWaveSource GetCodec(string filename)
        {
            return new NVorbisSource(filename).ToWaveSource();
        }
    }

    /// <summary>
    /// The decoded samples of an Ogg Vorbis file, interleaved.
    /// </summary>
    internal sealed class NVorbisSource : ISampleSource
    {
        private readonly VorbisReader reader;

        internal NVorbisSource(string filename)
        {
            reader = new VorbisReader(filename);
            WaveFormat = new WaveFormat(reader.SampleRate, 32, reader.Channels);
        }

        public WaveFormat WaveFormat { get; private set; }

        public long Length
        {
            get { return reader.TotalSamples * reader.Channels; }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            // Whole frames only, so the channels stay in step.
            count -= count % WaveFormat.Channels;
            return reader.ReadSamples(buffer, offset, count);
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
