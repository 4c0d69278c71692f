using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One product of an order in the buyer's think bubble.
/// </summary>
public class NPCThinkDialogEntry : MonoBehaviour
{
    public Image icon;

    public Item Item { get; private set; }

    public void Setup(Item item)
    {
        Item = item;
        icon.sprite = item.icon;
    }

    /// <summary>
    /// After delay seconds, grows the entry from nothing.
    /// </summary>
    public Tween Show(float delay)
    {
        transform.localScale = Vector3.zero;
        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(delay);
        sequence.Append(transform.DOScale(Vector3.one, 0.25f));
        return sequence;
    }

    public void Hide()
    {
        transform.DOScale(Vector3.zero, 0.25f);
    }
}
