using System;
using Microsoft.Xna.Framework;

namespace Hell_s_House
{
    /// <summary>
    /// One line of a MenuScreen. Selected is raised with the index of the player who chose it.
    /// </summary>
    class MenuEntry
    {
        public string Text;

        public event EventHandler<PlayerIndex> Selected;

        public MenuEntry(string text)
        {
            Text = text;
        }

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, playerIndex);
        }

        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected)
        {
            Color color = (isSelected ? Color.Yellow : Color.White) * screen.TransitionAlpha;
            screen.ScreenManager.SpriteBatch.DrawString(screen.ScreenManager.Font, Text, position, color);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
