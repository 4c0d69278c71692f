/*
 * Schedules an explosion push, through a DOTween sequence, on every rigidbody found in a sphere
 * once a delay has passed.
 */
using DG.Tweening;
using UnityEngine;

public static class ExplosionUtils
{
    public static void DoExplosion(Vector3 explosionPosition, float explosionForce, float explosionRadius, float delay = 0.1f)
    {
        var sequence = DOTween.Sequence();
        sequence.AppendInterval(delay);
        sequence.AppendCallback(() =>
        {
            // The overlap is queried when the delay ends, so bodies are chosen by where they are
            // at that moment.
            var hitColliders = Physics.OverlapSphere(explosionPosition, explosionRadius);
            foreach (var col in hitColliders)
            {
                var rigidbody = col.GetComponent<Rigidbody>();
                if (rigidbody != null)
                    rigidbody.AddExplosionForce(explosionForce, explosionPosition, explosionRadius);
            }
        });
    }
}
