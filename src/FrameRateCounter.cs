using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// Counts the frames drawn in each second of game time.
    /// </summary>
    class FrameRateCounter
    {
        int frameRate;
        int frameCounter;
        TimeSpan elapsedTime;

        public void Update(GameTime gameTime)
        {
            elapsedTime += gameTime.ElapsedGameTime;
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }
        }

        /// <summary>
        /// Draws inside the caller's Begin/End.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont font)
        {
            frameCounter++;
            spriteBatch.DrawString(font, "fps: " + frameRate, new Vector2(50, 75), Color.White);
        }
    }
}
