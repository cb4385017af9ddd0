extern alias game;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using VideoPlayer = game::Microsoft.Xna.Framework.Media.VideoPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hell_s_House.Tests
{
    /// <summary>
    /// A clock that moves only when the test moves it, in milliseconds.
    /// </summary>
    class TestClock : TimeProvider
    {
        public long Now;
        public override long GetTimestamp() { return Now; }
        public override long TimestampFrequency { get { return 1000; } }
    }

    /// <summary>
    /// Player one's pad (always plugged in) and the keyboard, pressed for one update at a time.
    /// </summary>
    class FedInput : InputState
    {
        public Buttons buttons;
        public Keys[] keys = new Keys[0];

        public override void Update()
        {
            base.Update();
            CurrentGamePadStates[0] = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
            CurrentKeyboardStates[0] = new KeyboardState(keys);
            buttons = 0;
            keys = new Keys[0];
        }
    }

    /// <summary>
    /// Runs the real game in its window, one update and draw per step, with the video clock in step.
    /// Settings live in a fresh folder per driver.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public readonly string SettingsFile;
        public readonly GameStateManagementGame Game;
        public readonly ScreenManager Manager;
        readonly FedInput input = new FedInput();
        readonly TestClock clock = new TestClock();
        TimeSpan total;

        public GameDriver(string settingsXml = null)
        {
            string home = Path.Combine(Path.GetTempPath(), "hh-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            SettingsFile = Path.Combine(home, "Hell_s_House", "settings.xml");
            if (settingsXml != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
                File.WriteAllText(SettingsFile, settingsXml);
            }
            VideoPlayer.Clock = clock;
            Game = new GameStateManagementGame();
            Game.RunOneFrame();
            Manager = Game.Components.OfType<ScreenManager>().Single();
            Manager.input = input;
        }

        public void Step(int frames = 1, int ms = 16)
        {
            for (int i = 0; i < frames; i++)
            {
                total += TimeSpan.FromMilliseconds(ms);
                clock.Now += ms;
                GameTime gameTime = new GameTime(total, TimeSpan.FromMilliseconds(ms));
                Manager.Update(gameTime);
                Manager.Draw(gameTime);
            }
        }

        public void StepUntil(Func<bool> done, int ms = 16)
        {
            for (int i = 0; !done(); i++)
            {
                Assert.True(i < 3000, "not reached");
                Step(1, ms);
            }
        }

        /// <summary>
        /// Lets video time pass with no update in between.
        /// </summary>
        public void Skip(double seconds)
        {
            clock.Now += (long)(seconds * 1000);
        }

        /// <summary>
        /// Down for one update of ms milliseconds, up for the next.
        /// </summary>
        public void Press(Buttons button, int ms = 16)
        {
            input.buttons = button;
            Step(1, ms);
            Step();
        }

        public void Press(Keys key)
        {
            input.keys = new[] { key };
            Step(2);
        }

        public T Top<T>() where T : GameScreen
        {
            return Manager.GetScreens().LastOrDefault(s => !s.IsExiting) as T;
        }

        public T WaitFor<T>() where T : GameScreen
        {
            StepUntil(() => Top<T>() != null && Top<T>().ScreenState == ScreenState.Active);
            return Top<T>();
        }

        /// <summary>
        /// From the splash through the main menu's Play to the first shot, past the intro.
        /// </summary>
        public GameplayScreen StartGame()
        {
            Press(Keys.Enter);
            WaitFor<MainMenuScreen>();
            Press(Buttons.A);
            GameplayScreen game = WaitFor<GameplayScreen>();
            Skip(3);
            Step();
            return game;
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(o);
            }
        }

        public static List<slideobject2D> Prompts(GameScreen screen)
        {
            return Get<List<slideobject2D>>(screen, "button");
        }

        /// <summary>
        /// Steps until the oldest prompt is over the marker and not yet judged.
        /// </summary>
        public slideobject2D NextPressable(GameScreen screen)
        {
            StepUntil(() => Prompts(screen).Count > 0 && Prompts(screen)[0].ispressable && !Prompts(screen)[0].destroyme);
            return Prompts(screen)[0];
        }

        /// <summary>
        /// A face button other than button: B for A, else A.
        /// </summary>
        public static Buttons Other(Buttons button)
        {
            return button == Buttons.A ? Buttons.B : Buttons.A;
        }

        public static string[] Entries(GameScreen menu)
        {
            return Get<List<MenuEntry>>(menu, "menuEntries").Select(e => e.Text).ToArray();
        }

        /// <summary>
        /// The games are left open and referenced: MonoGame cannot start its audio again in the same
        /// process once a game is disposed, and a game's finalizer must not run on another thread.
        /// </summary>
        static readonly List<Game> openGames = new List<Game>();

        public void Dispose()
        {
            openGames.Add(Game);
            VideoPlayer.Clock = TimeProvider.System;
        }
    }
}
