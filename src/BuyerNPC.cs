using JALNEDOR.Utils.Events;
using UnityEngine;

/// <summary>
/// A buyer with an order, who waits patience seconds.
/// </summary>
public class BuyerNPC : MonoBehaviour
{
    [SerializeField] private Order currentOrder;
    public float patience = 60f;
    public EventX<Item> OnBuyItem = new EventX<Item>();

    private float arrivalTime;

    public Order CurrentOrder { get { return currentOrder; } }

    /// <summary>
    /// The share of its patience left: 1 when it arrives, 0 when it has run out.
    /// </summary>
    public float RemainingTime { get { return Mathf.Clamp01(1f - (Time.time - arrivalTime) / patience); } }

    private void Awake()
    {
        arrivalTime = Time.time;
    }

    /// <summary>
    /// Takes the item off the order and adds its price to the day's money; an item that is not
    /// in the order is not bought.
    /// </summary>
    public void BuyItem(Item item)
    {
        if (!currentOrder.products.Remove(item))
            return;

        GameManager.Instance.CurrentScore.Money += item.price;
        OnBuyItem.Invoke(item);
    }
}
