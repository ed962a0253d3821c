/*
 * For each diamond gain effect event, takes an object from the pool, points its attractor at the
 * event's target, sets both the particle cap and the diamond amount to the event's amount, then
 * moves it unparented to the event origin and activates it. Stage completion is registered, but
 * its handler does nothing.
 */
using UnityEngine;

public class WOParticleEffectsInstantiator : MonoBehaviour
{
    public int m_diamondFXGOIndex;
    public int m_UIdiamondFXGOIndex;
    GameObject m_diamondFXGO;

    void OnStageCompleteNotifyEvent(StageCompleteNotifyEvent e)
    {
    }

    void OnDiamondGainEffectEvent(DiamondGainEffectEvent e)
    {
        m_diamondFXGO = ObjectPooler.SharedInstance.GetPooledObject(m_diamondFXGOIndex);
        m_diamondFXGO.GetComponent<particleAttractorMove>().target = e.effectTarget;
        ParticleSystem.MainModule mainModule = m_diamondFXGO.GetComponent<ParticleSystem>().main;
        m_diamondFXGO.GetComponent<DiamondParticleEffectBehaviour>().diamondAmount = e.diamondAmount;
        // Example: 20 diamonds caps the system at 20 particles, matching the diamond amount set
        // just above.
        mainModule.maxParticles = e.diamondAmount;
        // Without a parent, the position set next is taken in world space.
        m_diamondFXGO.transform.parent = null;
        m_diamondFXGO.transform.position = e.effectOrigin;
        m_diamondFXGO.SetActive(true);
    }
    void OnEnable()
    {
        this.AddEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.AddEventListenerGlobal<DiamondGainEffectEvent>(OnDiamondGainEffectEvent);
    }
    void OnDisable()
    {
        this.RemoveEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.RemoveEventListenerGlobal<DiamondGainEffectEvent>(OnDiamondGainEffectEvent);
    }

}
