/*
 * On each particle collision with another object, fetches the collision events into a list reused
 * across calls. It then calls Extinguish on any ExtinguishableFire component found on the hit
 * colliders.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour {

    private ParticleSystem m_ParticleSystem;
    private List<ParticleCollisionEvent> m_CollisionEvents = new List<ParticleCollisionEvent>();

	// Use this for initialization
	void Start () {
        m_ParticleSystem = GetComponent<ParticleSystem>();
	}

    void OnParticleCollision(GameObject other)
    {
        int safeLength = m_ParticleSystem.GetCollisionEvents(other, m_CollisionEvents);

        for (int i = 0; i < safeLength; i++)
        {
            // A collider without that component yields null and is skipped.
            var fire = m_CollisionEvents[i].colliderComponent.GetComponent<ExtinguishableFire>();
            if (fire != null)
                fire.Extinguish();
        }

    }
}
