/*
 * Inspector-serializable bundle of one audio clip, its Audio handle, play/pause/stop buttons, a
 * volume slider and paused-status text.
 */
using UnityEngine;
using UnityEngine.UI;
using EazyTools.SoundManager;


[System.Serializable]
public struct EazySoundDemoAudioControls
{
    public AudioClip audioclip;
    public Audio audio;
	public Button playButton, pauseButton, stopButton; 
	public Slider volumeSlider;
	public Text pausedStatusTxt;
}
