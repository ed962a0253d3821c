using UnityEngine;

/// <summary>
/// Raises DiamondParticleEffectHitEvent for each particle that dies at the attractor's target, at
/// most diamondAmount times, and goes back to the pool once its particles are all gone.
/// </summary>
public class DiamondParticleEffectBehaviour : MonoBehaviour
{
    public int diamondAmount;

    private ParticleSystem m_PS;
    private particleAttractorMove m_attractor;
    private ParticleSystem.Particle[] m_particles = new ParticleSystem.Particle[0];
    private int m_hits;

    void Awake()
    {
        m_PS = GetComponent<ParticleSystem>();
        m_attractor = GetComponent<particleAttractorMove>();
    }

    void OnEnable()
    {
        m_hits = 0;
    }

    void LateUpdate()
    {
        if (m_PS.particleCount == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        if (m_particles.Length < m_PS.particleCount)
            m_particles = new ParticleSystem.Particle[m_PS.particleCount];

        int count = m_PS.GetParticles(m_particles);
        for (int i = 0; i < count && m_hits < diamondAmount; i++)
        {
            if (m_particles[i].remainingLifetime <= 0f && Vector3.Distance(m_particles[i].position, m_attractor.target) < 0.001f)
            {
                m_hits += 1;
                this.RaiseEventGlobal(new DiamondParticleEffectHitEvent());
            }
        }
    }
}
