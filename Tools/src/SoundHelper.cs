/*
 * Plays single sound files and spoken payment announcements. PlayPayPlease and PlayDiscAmt turn an
 * amount into money text through MoneyToUpperHelper. Each character is mapped to a sound file by
 * substituting it into the TDConfig.Sound_PaySuccess path, and the sequence plays on a background
 * thread. The static threadPlay holds that thread so that a new announcement aborts the one still
 * playing.
 */
using JalriTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading;

namespace Tools
{
    public class SoundHelper
    {
        /// <summary>
        /// The latest announcement thread, shared by PlayPayPlease and PlayDiscAmt.
        /// </summary>
        private static Thread threadPlay; 
        public static void PlaySound(string path)
        {
            SoundPlayer player = new SoundPlayer();
            player.SoundLocation = path;
            player.Load();
            // Play returns at once and the sound continues in the background, whereas
            // PlaySoundSync blocks until it ends; neither catches a failed Load.
            player.Play();
        }
        public static void PlaySoundSync(string path)
        {
            SoundPlayer player = new SoundPlayer();
            player.SoundLocation = path;
            player.Load();
            player.PlaySync();
        }

        public static void PlayPayPlease(decimal orderAmt)
        {
            // The amount is formatted to two decimals before conversion, for example 12.5 becomes
            // "12.50".
            string yuan = MoneyToUpperHelper.MoneyToUpper(orderAmt.ToString("0.00"));
            List<string> soundPath = new List<string>();
            soundPath.Add("PayPlease");
            // Amounts of zero or less play nothing at all, not even the leading PayPlease clip.
            if (orderAmt > 0)
            {
                try
                {
                    for (int i = 0; i < yuan.Length; i++)
                    {
                        soundPath.Add(yuan.Substring(i, 1));
                    }
                    for (int x = 0; x < soundPath.Count; x++)
                    {
                        // Each token replaces the text "PaySuccess" inside the configured path, so
                        // every clip is a file named after its token, beside the PaySuccess sound.
                        soundPath[x] = TDConfig.Sound_PaySuccess.Replace("PaySuccess", soundPath[x]);
                    }
                    string[] psArra = soundPath.ToArray();
                    PlaySoundHelper psh = new PlaySoundHelper { soundPaths = psArra };
                    ThreadStart tsStar = new ThreadStart(psh.PlaySounds);
                    if (threadPlay != null)
                    {
                        // Aborting the earlier thread stops a running announcement so two
                        // sequences do not play over each other.
                        threadPlay.Abort();
                    }
                    threadPlay = new Thread(tsStar);
                    threadPlay.Start();
                }
                catch (Exception ex)
                {
                    _ErrorLog.Insert("播放请付款错误[" + orderAmt.ToString() + "]:\r\n" + ex.Message);
                }
            }
        }

        public static void PlayDiscAmt(decimal discAmt)
        {
            if (discAmt > 0)
            {
                try
                {
                    string yuan = MoneyToUpperHelper.MoneyToUpper(discAmt.ToString("0.00"));
                    List<string> soundPath = new List<string>();
                    soundPath.Add("PaySuccess");
                    // The discount announcement plays the PaySuccess clip, then the clip for this
                    // token, then one clip per character of the money text.
                    soundPath.Add("优惠");
                    for (int i = 0; i < yuan.Length; i++)
                    {
                        soundPath.Add(yuan.Substring(i, 1));
                    }
                    for (int x = 0; x < soundPath.Count; x++)
                    {
                        soundPath[x] = TDConfig.Sound_PaySuccess.Replace("PaySuccess", soundPath[x]);
                    }
                    string[] psArra = soundPath.ToArray();
                    PlaySoundHelper psh = new PlaySoundHelper { soundPaths = psArra };
                    ThreadStart tsStar = new ThreadStart(psh.PlaySounds);
                    if (threadPlay != null)
                    {
                        threadPlay.Abort();
                    }
                    threadPlay = new Thread(tsStar);
                    threadPlay.Start();
                }
                catch (Exception ex)
                {
                    _ErrorLog.Insert("播放优惠金额错误[" + discAmt.ToString() + "]:\r\n" + ex.Message);
                }
            }
        }
    }
}
