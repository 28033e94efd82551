/*
 * Plays a notification WAV file taken from the Sounds folder under the application base directory.
 * SoundPlayer.Play returns immediately while the sound plays.
 */
using System;
using System.IO;
using System.Media;

namespace Presentation.Utilities
{
    public static class Sounds
    {
        private static readonly string applicationPath = AppDomain.CurrentDomain.BaseDirectory;

        public static void PlayAlert()
        {
            var soundPlayer = new SoundPlayer(Path.Combine(applicationPath, "Sounds\\notifica.wav"));

            soundPlayer.Play();
        }
    }
}
