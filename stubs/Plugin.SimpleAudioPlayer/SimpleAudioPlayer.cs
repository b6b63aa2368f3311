// Stand-in for the Plugin.SimpleAudioPlayer package: one shared player. There is no sound
// device, so the player keeps the sound it loaded and Play makes no sound.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(Stream audioStream);

        bool Load(string fileName);

        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer Current { get; } = new SimpleAudioPlayerImplementation();
    }

    public class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        Stream loaded;

        /// <summary>Replaces the loaded sound.</summary>
        public bool Load(Stream audioStream)
        {
            loaded?.Dispose();
            loaded = audioStream;
            return audioStream != null;
        }

        /// <summary>
        /// Loads a sound packaged with the app (a file beside it); false when there is none.
        /// </summary>
        public bool Load(string fileName)
        {
            var path = Path.Combine(AppContext.BaseDirectory, fileName);
            return Load(File.Exists(path) ? File.OpenRead(path) : null);
        }

        public void Play()
        {
        }
    }
}
