using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Hell_s_House
{
    /// <summary>
    /// A button prompt that slides along the top row from the right edge. It can be pressed while it
    /// overlaps the marker at the top centre; once past it, it is flagged for removal.
    /// </summary>
    class slideobject2D
    {
        Texture2D texture;
        Vector2 velocity;
        SpriteBatch spriteBatch;

        public Vector2 position;
        public Buttons button;
        public Color c = Color.White;
        public bool ispressable;
        public bool nonpressableanymore;
        public bool destroyme;

        /// <summary>
        /// velocity is in pixels per millisecond.
        /// </summary>
        public slideobject2D(Texture2D texture, Vector2 velocity, SpriteBatch spriteBatch, Buttons button)
        {
            this.texture = texture;
            this.velocity = velocity;
            this.spriteBatch = spriteBatch;
            this.button = button;
            position = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width, 0);
        }

        public void Update(GameTime gameTime)
        {
            position += velocity * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The marker is as wide as a prompt and centred on the screen.
            float markerLeft = (spriteBatch.GraphicsDevice.Viewport.Width - texture.Width) / 2;
            ispressable = position.X < markerLeft + texture.Width && position.X + texture.Width > markerLeft;
            if (position.X + texture.Width <= markerLeft)
            {
                nonpressableanymore = true;
                destroyme = true;
            }
        }

        public void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(texture, position, c);
            spriteBatch.End();
        }
    }
}
