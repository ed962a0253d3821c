/*
 * Plays sound effects in answer to global gameplay events. Slipper launches, can hits and can
 * pattern spawns each play a random clip from their list, and a can hit also plays a spill sound
 * at quarter volume. Bound hits step through an ascending clip list, moving on one clip every two
 * hits and wrapping at the end, and stage completion and game state changes reset that
 * progression. The stage-end clip is delayed 1.75 s after a boss.
 */
using EazyTools.SoundManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldObjectSounds : MonoBehaviour
{
    [SerializeField]
    private List<AudioClip> m_slipperThrowAudioClipList;
    [SerializeField] AudioClip m_diamondAppearAudioClip;
    [SerializeField]
    private List<AudioClip> m_canHitAudioClipList;

    [SerializeField] private AudioClip m_canHitContentsSpill;

    [SerializeField]
    private AudioClip m_coinCollectSound;
    [SerializeField] AudioClip m_stageEndAudio;
    [SerializeField] AudioClip m_slipperMissAudioClip;

    [SerializeField]
    private List<AudioClip> m_canPatternSpawnAudioClipList;
    [SerializeField]
    private List<AudioClip> m_canBoundHitAscending;

    /// <summary>
    /// Index into m_canBoundHitAscending; reset to 0 on stage completion and on game state change.
    /// </summary>
    [SerializeField]
    private int m_canAscendingIndex;
    /// <summary>
    /// Bound hits since the last reset; each second hit moves the index on.
    /// </summary>
    [SerializeField]
    private int m_canHitCount;
    void OnSlipperLaunchNotifyEvent(SlipperLaunchNotifyEvent e)
    {
        SoundManager.PlaySound(m_slipperThrowAudioClipList[Random.Range(0, m_slipperThrowAudioClipList.Count)]);

    }

    void OnCanHitNotifyEvent(CanHitNotifyEvent e)
    {
        SoundManager.PlaySound(m_canHitAudioClipList[Random.Range(0, m_canHitAudioClipList.Count)]);

        // The second argument is volume, a quarter here.
        SoundManager.PlaySound(m_canHitContentsSpill, 0.25f);
    }

    IEnumerator PlayAfterStageSound(float delay)
    {
        yield return Yielders.Get(delay);
        SoundManager.PlaySound(m_stageEndAudio);
    }
    void OnStageCompleteNotifyEvent(StageCompleteNotifyEvent e)
    {
        // After a boss the stage-end clip waits 1.75 s; otherwise it plays after a zero-length
        // wait.
        if (StageSystemManager.Instance.isAfterBoss) StartCoroutine(PlayAfterStageSound(1.75f));
        else StartCoroutine(PlayAfterStageSound(0f));

        m_canAscendingIndex = 0;
        m_canHitCount = 0;
    }
    void OnSlipperMissNotifyEvent(SlipperMissNotifyEvent e)
    {
        SoundManager.PlaySound(m_slipperMissAudioClip);
    }
    void OnCanPatternSpawnEvent(CanPatternSpawnEvent e)
    {
        SoundManager.PlaySound(m_canPatternSpawnAudioClipList[Random.Range(0, m_canPatternSpawnAudioClipList.Count)]);
    }
    void OnCanHitBoundEvent(CanHitBoundEvent e)
    {
        m_canHitCount += 1;
        // The wrap check runs before playing, so an index pushed past the last clip by the
        // previous hit is reset first.
        if (m_canAscendingIndex > m_canBoundHitAscending.Count - 1) m_canAscendingIndex = 0;

        SoundManager.PlaySound(m_canBoundHitAscending[m_canAscendingIndex]);
        // Trace with three clips: hits 1–2 play clip 0, 3–4 clip 1, 5–6 clip 2, and hit 7 wraps to
        // clip 0.
        if (m_canHitCount % 2 == 0) m_canAscendingIndex += 1;
    }
    void OnSlipperReturnedEvent(SlipperReturnedEvent e)
    {

    }
    void OnGameStateChangeEvent(GameStateChangeEvent e)
    { 
        m_canAscendingIndex = 0;
        m_canHitCount = 0;
    }
    void OnDiamondParticleEffectHitEvent(DiamondParticleEffectHitEvent e)
    {
    }
     
    void OnEnable()
    {
        // Each listener added here has a matching removal in OnDisable; any new handler needs
        // both.
        this.AddEventListenerGlobal<SlipperLaunchNotifyEvent>(OnSlipperLaunchNotifyEvent);
        this.AddEventListenerGlobal<CanHitNotifyEvent>(OnCanHitNotifyEvent);
        this.AddEventListenerGlobal<DiamondParticleEffectHitEvent>(OnDiamondParticleEffectHitEvent);
        this.AddEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.AddEventListenerGlobal<SlipperMissNotifyEvent>(OnSlipperMissNotifyEvent);
        this.AddEventListenerGlobal<CanPatternSpawnEvent>(OnCanPatternSpawnEvent);
        this.AddEventListenerGlobal<CanHitBoundEvent>(OnCanHitBoundEvent);
        this.AddEventListenerGlobal<SlipperReturnedEvent>(OnSlipperReturnedEvent);
        this.AddEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
    }
    void OnDisable()
    {
        this.RemoveEventListenerGlobal<SlipperLaunchNotifyEvent>(OnSlipperLaunchNotifyEvent);
        this.RemoveEventListenerGlobal<CanHitNotifyEvent>(OnCanHitNotifyEvent);
        this.RemoveEventListenerGlobal<DiamondParticleEffectHitEvent>(OnDiamondParticleEffectHitEvent);
        this.RemoveEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.RemoveEventListenerGlobal<SlipperMissNotifyEvent>(OnSlipperMissNotifyEvent);
        this.RemoveEventListenerGlobal<CanPatternSpawnEvent>(OnCanPatternSpawnEvent);
        this.RemoveEventListenerGlobal<CanHitBoundEvent>(OnCanHitBoundEvent);
        this.RemoveEventListenerGlobal<SlipperReturnedEvent>(OnSlipperReturnedEvent);
        this.RemoveEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
    }
}
