/*
 * Blocks slipper throws while this panel is enabled: enabling plays a sound and raises can-throw
 * false, and disabling raises true.
 */
using EazyTools.SoundManager;
using UnityEngine;

public class WatchAdAfterBossControllerUI : MonoBehaviour
{

    [SerializeField] private AudioClip m_openAudioClip;
    void OnEnable()
    {
        SoundManager.PlaySound(m_openAudioClip);
        this.RaiseEventGlobal(new SlipperCanThrowNotifyEvent(false));
    }

    void OnDisable()
    {
        this.RaiseEventGlobal(new SlipperCanThrowNotifyEvent(true));
    }
}
