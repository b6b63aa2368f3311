/*
 * Plays a named sound through the shared audio player and, for scan results, also vibrates a given
 * number of times. Every method reuses CrossSimpleAudioPlayer.Current, so loading one sound
 * replaces whichever sound was loaded before it.
 */
using System.Threading.Tasks;

using Plugin.SimpleAudioPlayer;

using Xamarin.Essentials;

namespace GarviRex.Forms.Helpers
{
    public static class SoundEffects
    {
        public static void Scanned(int numOfVibrations, int vibrateLength = 250)
        {
            var scannedSound = CrossSimpleAudioPlayer.Current;
            scannedSound.Load("scanned.mp3");
            scannedSound.Play();

            SetVibration(numOfVibrations, vibrateLength);
        }

        public static void Dismiss()
        {
            var dismissSound = CrossSimpleAudioPlayer.Current;
            dismissSound.Load("dismiss.mp3");
            dismissSound.Play();
        }

        public static void Valid(int numOfVibrations, int vibrateLength = 250)
        {
            var validSound = CrossSimpleAudioPlayer.Current;
            validSound.Load("valid.mp3");
            validSound.Play();

            SetVibration(numOfVibrations, vibrateLength);
        }

        public static void Invalid(int numOfVibrations, int vibrateLength = 100)
        {
            var inValidSound = CrossSimpleAudioPlayer.Current;
            inValidSound.Load("invalid.mp3");
            inValidSound.Play();

            SetVibration(numOfVibrations, vibrateLength);
        }

        /// <summary>
        /// Runs without being awaited, so callers return while the vibrations continue. Each pass
        /// vibrates and then waits the same length, so three vibrations of 250 ms take about 750
        /// ms; a count of zero or less skips the loop entirely.
        /// </summary>
        private static async void SetVibration(int numOfVibrations, int vibrateLength)
        {
            for (var _ = 0; _ < numOfVibrations; _++)
            {
                Vibration.Vibrate(vibrateLength);
                await Task.Delay(vibrateLength);
            }
        }
    }
}
