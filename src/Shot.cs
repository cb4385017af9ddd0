using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace Hell_s_House
{
    /// <summary>
    /// One step of the game: a cut-scene, or a game video with a window of game time, an optional
    /// clip played before it, and the failure video that replaces it once success is false.
    /// </summary>
    class Shot
    {
        Video ok;
        Video game;
        Video failed;
        TimeSpan start;
        TimeSpan end;

        public Video currentvideo;
        public bool isgametime;
        public bool stop;
        public bool success = true;
        public bool gameover;
        public bool nextvideo;
        public bool lastshot;
        public int intdeath;

        /// <summary>
        /// A cut-scene: nextvideo once it has played to its end.
        /// </summary>
        public Shot(Video video)
        {
            currentvideo = video;
        }

        public Shot(Video game, Video failed, TimeSpan start, TimeSpan end, int death)
            : this(null, game, failed, start, end, death)
        {
        }

        /// <summary>
        /// ok plays first as a cut-scene, then the game video.
        /// </summary>
        public Shot(Video ok, Video game, Video failed, TimeSpan start, TimeSpan end, int death)
        {
            this.ok = ok;
            this.game = game;
            this.failed = failed;
            this.start = start;
            this.end = end;
            intdeath = death;
            currentvideo = ok ?? game;
        }

        /// <summary>
        /// The last shot: it has no failure video, so it plays on with no lives left.
        /// </summary>
        public Shot(Video game, TimeSpan start, TimeSpan end, int death)
            : this(null, game, null, start, end, death)
        {
            lastshot = true;
        }

        public void Update(GameTime gameTime, VideoPlayer vp)
        {
            // Waits until the player has been switched to the current video.
            if (vp.Video != currentvideo)
                return;
            bool ended = vp.State == MediaState.Stopped;
            if (currentvideo == failed)
            {
                gameover = ended;
            }
            else if (currentvideo != game)
            {
                // A cut-scene, or the clip before the game video.
                if (ended && game != null)
                    currentvideo = game;
                else
                    nextvideo = ended;
            }
            else if (!success && failed != null)
            {
                currentvideo = failed;
                isgametime = false;
            }
            else
            {
                isgametime = !ended && vp.PlayPosition >= start;
                stop = vp.PlayPosition >= end;
                nextvideo = ended;
            }
        }
    }
}
