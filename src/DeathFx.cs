/*
 * Starts every active particle system on this object and below it when Explode is called, so the
 * whole death effect plays at once.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The player's death explosion.
    /// </summary>
    public class DeathFx : MonoBehaviour
    {
        public void Explode()
        {
            foreach (var particles in GetComponentsInChildren<ParticleSystem>())
            {
                particles.Play();
            }
        }
    }
}
