/*
 * Plays a list of sound files one after another, each blocking the calling thread until it ends. A
 * file that fails to load or play is logged to _ErrorLog and skipped, so the rest still play.
 * SoundHelper runs PlaySounds on a background thread.
 */
using System;
using System.Media;

namespace Tools
{
    public class PlaySoundHelper
    {
        /// <summary>
        /// Must be set before PlaySounds runs; each entry becomes the player's SoundLocation in
        /// turn.
        /// </summary>
        public string[] soundPaths;
        public void PlaySounds()
        {
            SoundPlayer player = new SoundPlayer();
            foreach (string soundPath in soundPaths)
            {
                try
                {
                    player.SoundLocation = soundPath;
                    player.Load();
                    player.PlaySync();
                }
                catch (Exception ex)
                {
                    _ErrorLog.Insert("播放声音【" + soundPath + "】\r\n" + ex.Message);
                }
            }
        }

    }
}
