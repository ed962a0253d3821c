// Stand-in for the Unity engine: ParticleSystem. It plays on enable: it emits main.maxParticles
// particles at its position, ages them each frame and removes those whose lifetime has ended.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private List<Particle> m_particles = new List<Particle>();
        private int m_maxParticles = 1000;
        private float m_startLifetime = 5f;

        public struct MainModule
        {
            private readonly ParticleSystem m_system;

            internal MainModule(ParticleSystem system) => m_system = system;

            public int maxParticles
            {
                get => m_system.m_maxParticles;
                set => m_system.m_maxParticles = value;
            }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
        }

        public MainModule main => new MainModule(this);
        public int particleCount => m_particles.Count;

        public int GetParticles(Particle[] particles)
        {
            int count = Math.Min(particles.Length, m_particles.Count);
            m_particles.CopyTo(0, particles, 0, count);
            return count;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_particles.Clear();
            m_particles.AddRange(new ArraySegment<Particle>(particles, 0, size));
        }

        private void OnEnable()
        {
            m_particles.Clear();
            for (int i = 0; i < m_maxParticles; i++)
                m_particles.Add(new Particle { position = transform.position, remainingLifetime = m_startLifetime });
        }

        private void Update()
        {
            for (int i = 0; i < m_particles.Count; i++)
                m_particles[i] = new Particle { position = m_particles[i].position, remainingLifetime = m_particles[i].remainingLifetime - Time.deltaTime };
            m_particles.RemoveAll(particle => particle.remainingLifetime <= 0f);
        }

        internal override void ResetCopy() => m_particles = new List<Particle>();
    }
}
