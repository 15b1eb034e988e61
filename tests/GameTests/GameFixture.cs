using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using EmpyreanFrontier;
using Microsoft.Xna.Framework.Audio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    /// <summary>
    /// One running game for all tests, on one thread of its own: SDL's window and the OpenGL
    /// context belong to the thread that made them, and xunit may call a test on any thread.
    /// Saves and settings go to a fresh folder, so no run reads another's files.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly string DataFolder;
        public Game1 Game;
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread gameThread;

        public GameFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            gameThread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            gameThread.IsBackground = true;
            gameThread.Start();
            Run(() => { Game = new Game1(); });
            Frames(3);
        }

        /// <summary>Runs the action on the game's thread and waits for it.</summary>
        public void Run(Action action)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { failure = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null)
            {
                throw new Exception("On the game's thread: " + failure.Message, failure);
            }
        }

        /// <summary>A new game in place of the running one, as a new launch of the program gives it.</summary>
        public void Restart()
        {
            Run(() =>
            {
                Game.Dispose();
                // MonoGame keeps one sound system a process and closes it with the game.
                typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController").GetMethod("EnsureInitialized", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Game = new Game1();
            });
            Frames(3);
        }

        public void Frames(int count)
        {
            Run(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    Game.RunOneFrame();
                }
            });
        }

        /// <summary>
        /// What a click on a button does: the button reports its interface and name to the
        /// controller, and the next frame's interface update acts on it.
        /// </summary>
        public void Click(string interfaceName, string buttonName)
        {
            Run(() => Game.mainInterface.interfaceController.Update(interfaceName, buttonName, 0));
            Frames(2);
        }

        public void Dispose()
        {
            Run(() => Game.Dispose());
            work.CompleteAdding();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
