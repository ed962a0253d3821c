/*
 * Works on a buffer each frame: it reads the live particles in, moves them, and writes the same
 * count back, so particles added meanwhile are kept.
 */
using UnityEngine;

/// <summary>
/// Moves its particle system's live particles toward target each frame; a particle that arrives
/// dies there.
/// </summary>
public class particleAttractorMove : MonoBehaviour
{
    public Vector3 target;
    public ParticleSystem.MainModule m_PSMM;

    [SerializeField] private float m_speed = 10f;

    private ParticleSystem m_PS;
    private ParticleSystem.Particle[] m_particles = new ParticleSystem.Particle[0];

    void Awake()
    {
        m_PS = GetComponent<ParticleSystem>();
        m_PSMM = m_PS.main;
    }

    void Update()
    {
        // The buffer only grows, so it can hold every live particle, and GetParticles fills it up
        // to the live count.
        if (m_particles.Length < m_PS.particleCount)
            m_particles = new ParticleSystem.Particle[m_PS.particleCount];

        int count = m_PS.GetParticles(m_particles);
        for (int i = 0; i < count; i++)
        {
            m_particles[i].position = Vector3.MoveTowards(m_particles[i].position, target, m_speed * Time.deltaTime);
            // Vector3.MoveTowards lands exactly on target once the step covers the gap. At speed
            // 10 and 0.02 s a frame, a particle moves 0.2 units, so within 0.2 units it arrives in
            // that frame and is killed.
            if (Vector3.Distance(m_particles[i].position, target) < 0.001f)
                m_particles[i].remainingLifetime = 0f;
        }
        m_PS.SetParticles(m_particles, count);
    }
}
