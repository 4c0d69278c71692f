/*
 * Each frame casts a ray of length reach from this object's position along its forward direction.
 * It then raises one of the two entity events and one of the two interactable events, so listeners
 * hear from it every frame, even when nothing has changed.
 */
using JALNEDOR.Utils.Events;
using UnityEngine;

/// <summary>
/// Casts a ray along the player's view every frame and tells what it falls on within reach.
/// </summary>
public class PlayerItemController : MonoBehaviour
{
    public float reach = 2f;

    public EventX<BaseEntity> OnLookingEntity = new EventX<BaseEntity>();
    public EventX OnDontLookingEntity = new EventX();
    public EventX<Interactable> OnInteractableItem = new EventX<Interactable>();
    public EventX OnNoInteractableItem = new EventX();

    private void Update()
    {
        BaseEntity entity = null;
        Interactable interactable = null;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, reach))
        {
            // Both components are looked up on the hit collider's own GameObject; on a miss both
            // stay null, which raises the two "no" events.
            entity = hit.collider.GetComponent<BaseEntity>();
            interactable = hit.collider.GetComponent<Interactable>();
        }

        if (entity != null)
            OnLookingEntity.Invoke(entity);
        else
            OnDontLookingEntity.Invoke();

        if (interactable != null)
            OnInteractableItem.Invoke(interactable);
        else
            OnNoInteractableItem.Invoke();
    }
}
