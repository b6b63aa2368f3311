/*
 * Plays a short sound through the shared audio player and, for most cues, vibrates a number of
 * times. Each call loads its file into the same player before playing it.
 */
using Plugin.SimpleAudioPlayer;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Resource.Helpers;

public static class SoundEffects
{
    public static void Scanned(int numOfVibrations = 1, int vibrateLength = 250)
    {
        var audio = CrossSimpleAudioPlayer.Current;
        audio.Load("scanned.mp3");
        audio.Play();
        SetVibration(numOfVibrations, vibrateLength);
    }

    public static void Dismiss()
    {
        var audio = CrossSimpleAudioPlayer.Current;
        audio.Load("dismiss.mp3");
        audio.Play();
    }

    /// <summary>
    /// Unlike Scanned, the vibration count has no default and must be passed.
    /// </summary>
    public static void Valid(int numOfVibrations, int vibrateLength = 250)
    {
        var audio = CrossSimpleAudioPlayer.Current;
        audio.Load("valid.mp3");
        audio.Play();
        SetVibration(numOfVibrations, vibrateLength);
    }

    /// <summary>
    /// The delay argument serves as both pulse length and gap: Invalid(3) gives three 100 ms
    /// pulses, one starting every 100 ms.
    /// </summary>
    public static void Invalid(int soundPlays, int delayBetweenPlays = 100)
    {
        var audio = CrossSimpleAudioPlayer.Current;
        audio.Load("invalid.mp3");
        audio.Play();
        SetVibration(soundPlays, delayBetweenPlays);
    }

    /// <summary>
    /// Async void, so callers return at once while the pulses run. Each pulse is followed by a wait
    /// of the same length; Scanned() gives one 250 ms pulse, and a count of zero or less gives
    /// none.
    /// </summary>
    private static async void SetVibration(int numOfVibrations, int vibrateLength)
    {
        for (int i = 0; i < numOfVibrations; i++)
        {
            Vibration.Vibrate(TimeSpan.FromMilliseconds(vibrateLength));
            await Task.Delay(vibrateLength);
        }
    }
}
