/*
 * Loads each sound effect from its .wav file on first request and keeps it for later calls. The
 * volume, 0 to 20, is scaled to 0 to 1.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Hell_s_House
{
    /// <summary>
    /// Plays the sound effects in Content/Sounds at FXvolume, from 0 to 20.
    /// </summary>
    public class AudioManager
    {
        Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();

        public float FXvolume = 20;

        public void playsound(string name)
        {
            SoundEffect sound;
            if (!sounds.TryGetValue(name, out sound))
            {
                using (Stream stream = TitleContainer.OpenStream("Content/Sounds/" + name + ".wav"))
                    sound = sounds[name] = SoundEffect.FromStream(stream);
            }
            // FXvolume 20 plays at full volume 1.0, and FXvolume 10 plays at 0.5. Pitch and pan
            // stay at 0.
            sound.Play(FXvolume / 20, 0, 0);
        }
    }
}
