// Stand-in for the DarkTonic MasterAudio plug-in (namespace DarkTonic.MasterAudio): no sound is
// made; it keeps what is playing and the volumes, and prints each sound that starts.
using System;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		static readonly List<string> playing = new List<string>();

		public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
		{
			playing.Add(sType);
			Console.WriteLine("Sound: " + sType);
		}

		public static void StopAllOfSound(string sType)
		{
			playing.RemoveAll(s => s == sType);
		}

		public static void FadeOutAllOfSound(string sType, float fadeTime)
		{
			playing.RemoveAll(s => s == sType);
		}

		public static bool IsSoundGroupPlaying(string sType)
		{
			return playing.Contains(sType);
		}

		/// <summary>Stops every sound, as a new scene does.</summary>
		public static void StopEverything()
		{
			playing.Clear();
		}
	}

	public static class PersistentAudioSettings
	{
		static readonly Dictionary<string, float> buses = new Dictionary<string, float>();

		public static float MixerVolume { get; set; }

		public static void SetBusVolume(string busName, float vol)
		{
			buses[busName] = vol;
		}

		public static float? GetBusVolume(string busName)
		{
			return buses.TryGetValue(busName, out float vol) ? vol : (float?)null;
		}
	}
}
