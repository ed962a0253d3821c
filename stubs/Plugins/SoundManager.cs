// Stand-in for Eazy Sound Manager (EazyTools.SoundManager). There is no audio device: each sound
// played is kept and printed as "sound: <clip> <volume × global volume>".
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace EazyTools.SoundManager
{
    public class Audio
    {
        public AudioClip clip { get; }
        public float volume { get; }

        public Audio(AudioClip clip, float volume)
        {
            this.clip = clip;
            this.volume = volume;
        }
    }

    public static class SoundManager
    {
        private static readonly List<Audio> s_played = new List<Audio>();

        public static float globalSoundsVolume = 1f;

        public static int PlaySound(AudioClip clip) => PlaySound(clip, 1f);

        public static int PlaySound(AudioClip clip, float volume)
        {
            s_played.Add(new Audio(clip, volume));
            Console.WriteLine("sound: " + (clip ? clip.name : "(none)") + " " + (volume * globalSoundsVolume).ToString(CultureInfo.InvariantCulture));
            return s_played.Count - 1;
        }
    }
}
