// Stand-in for video playback: MonoGame's DesktopGL Video and VideoPlayer throw NotImplementedException.
// A placeholder video is its duration; the player keeps the play position by a clock and hands out a
// blank frame.
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        public TimeSpan Duration { get; private set; }
        internal Texture2D frame;

        public Video(TimeSpan duration, Texture2D frame)
        {
            Duration = duration;
            this.frame = frame;
        }
    }

    /// <summary>
    /// Reads a placeholder .xnb: the duration in milliseconds.
    /// </summary>
    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            var service = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            Texture2D frame = new Texture2D(service.GraphicsDevice, 1, 1);
            frame.SetData(new[] { Color.Gray });
            return new Video(TimeSpan.FromMilliseconds(input.ReadInt32()), frame);
        }
    }

    public class VideoPlayer : IDisposable
    {
        /// <summary>
        /// The clock that plays the videos; tests put their own in its place.
        /// </summary>
        public static TimeProvider Clock = TimeProvider.System;

        long started;
        TimeSpan position;
        bool paused;

        public bool IsLooped;
        public float Volume;
        public Video Video { get; private set; }

        public TimeSpan PlayPosition
        {
            get
            {
                if (Video == null)
                    return TimeSpan.Zero;
                TimeSpan now = paused ? position : position + Clock.GetElapsedTime(started);
                return now < Video.Duration ? now : Video.Duration;
            }
        }

        public MediaState State
        {
            get
            {
                if (Video == null || PlayPosition >= Video.Duration)
                    return MediaState.Stopped;
                return paused ? MediaState.Paused : MediaState.Playing;
            }
        }

        public void Play(Video video)
        {
            Video = video;
            position = TimeSpan.Zero;
            paused = false;
            started = Clock.GetTimestamp();
        }

        public void Pause()
        {
            position = PlayPosition;
            paused = true;
        }

        public void Resume()
        {
            if (paused)
            {
                paused = false;
                started = Clock.GetTimestamp();
            }
        }

        public Texture2D GetTexture()
        {
            return Video.frame;
        }

        public void Dispose()
        {
            Video = null;
        }
    }
}
