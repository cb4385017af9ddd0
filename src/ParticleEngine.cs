/*
 * Spawns count particles at one point, each with the shared velocity plus a random jitter. Update
 * moves them one step per call and sets destroyme after 40 calls. Draw fades them linearly with
 * age.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// A short burst of count particles that drift from position and fade out; destroyme when done.
    /// </summary>
    class ParticleEngine
    {
        const int lifetime = 40;

        Texture2D texture;
        Vector2[] positions;
        Vector2[] velocities;
        int age;

        public bool destroyme;

        public ParticleEngine(Texture2D texture, Vector2 position, Vector2 velocity, int count)
        {
            this.texture = texture;
            // Each engine gets its own Random, so engines created within a short time of each
            // other may share a seed and the same jitter.
            Random r = new Random();
            positions = new Vector2[count];
            velocities = new Vector2[count];
            for (int i = 0; i < count; i++)
            {
                positions[i] = position;
                // The jitter is uniform from -2 to 2 on each axis, added to the shared velocity.
                velocities[i] = velocity + new Vector2((float)r.NextDouble() * 4 - 2, (float)r.NextDouble() * 4 - 2);
            }
        }

        public void Update()
        {
            age++;
            for (int i = 0; i < positions.Length; i++)
                positions[i] += velocities[i];
            // After 40 updates the flag turns true. The owner decides when to stop drawing the
            // engine.
            destroyme = age >= lifetime;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Alpha falls from 1 at age 0 to 0.75 at age 10 and 0 at age 40.
            Color color = Color.White * (1f - (float)age / lifetime);
            Vector2 origin = new Vector2(texture.Width, texture.Height) / 2;
            // Draw opens and closes its own batch, so it must not be called inside another
            // Begin/End.
            spriteBatch.Begin();
            foreach (Vector2 position in positions)
                spriteBatch.Draw(texture, position, null, color, 0, origin, 0.5f, SpriteEffects.None, 0);
            spriteBatch.End();
        }
    }
}
