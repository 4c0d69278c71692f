/*
 * Shows a floating bubble over a buyer NPC that lists the products of its current order, with a
 * fill bar for the NPC's remaining time. Every enable rebuilds one entry per ordered product,
 * plays a scale-in sequence that reveals the entries one after another, and subscribes to the
 * NPC's purchase event. Each purchase hides and drops the matching entry. Hide shrinks the bubble
 * and deactivates it when the tween ends, so the next Show rebuilds it.
 */
using System;
using System.Collections.Generic;
using JALNEDOR.Utils.Events;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NPCThinkDialog : Dialog
{
    [Header("References")] [SerializeField]
    public BuyerNPC npc;

    [SerializeField] private Image remainingTime;
    [Space] [SerializeField] private Transform dialogEntryRoot;
    [SerializeField] private NPCThinkDialogEntry dialogEntryPrefab;
    private List<NPCThinkDialogEntry> dialogEntries = new List<NPCThinkDialogEntry>();

    private Vector3 startPosition;
    private float offset;
    private Vector3 scale;

    private void Awake()
    {
        // The authored scale, read before any scale tween, so the bubble grows back to it after Hide.
        scale = transform.localScale;
    }

    private void Start()
    {
        startPosition = transform.localPosition;
        // Used as the second Perlin coordinate, so several bubbles bob out of step.
        offset = UnityEngine.Random.Range(0.0f, 1.0f);
    }

    private void Update()
    {
        // Perlin noise is roughly 0 to 1, so the bubble drifts up to about 0.2 units above its
        // start position.
        transform.localPosition = startPosition + 0.2f * Vector3.up * Mathf.PerlinNoise(2 * Mathf.PI * Time.time * 0.14f, offset);
        remainingTime.fillAmount = npc.RemainingTime;
    }

    private void OnEnable()
    {
        // Entries must exist before EntryTween, which appends one Show tween per entry.
        SetupDialog();
        EntryTween();
        SubscribeEvents();
    }

    private void OnDisable()
    {
        UnsubscribeEvents();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
    }

    public override void Hide()
    {
        TweenScaleExit();
    }

    private void SetupDialog()
    {
        foreach (var oldEntry in dialogEntries)
        {
            Destroy(oldEntry.gameObject);
        }
        // Drops the references to destroyed entries before the list is refilled.
        dialogEntries.Clear();
        foreach (var product in npc.CurrentOrder.products)
        {
            var newEntry = Instantiate(dialogEntryPrefab, dialogEntryRoot);
            newEntry.Setup(product);
            dialogEntries.Add(newEntry);
        }
    }

    private void SubscribeEvents()
    {
        npc.OnBuyItem += OnBuyItem;
    }

    private void UnsubscribeEvents()
    {
        npc.OnBuyItem -= OnBuyItem;
    }

    private void OnBuyItem(Item boughtItem)
    {
        // Find takes the first match, so with duplicate products each purchase removes only one
        // entry.
        var entry = dialogEntries.Find(x => x.Item.Equals(boughtItem));
        entry.Hide();
        dialogEntries.Remove(entry);
    }

    private Tween TweenScaleEnter()
    {
        // Starting from zero lets OutBack overshoot the authored scale, then settle on it.
        transform.localScale = Vector3.zero;
        return transform.DOScale(scale, 0.5f).SetEase(Ease.OutBack);
    }

    private Tween TweenScaleExit()
    {
        // Deactivating runs OnDisable, which unsubscribes from the NPC.
        return transform.DOScale(Vector3.zero, 0.25f).OnComplete(() => gameObject.SetActive(false));
    }

    private Tween EntryTween()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(TweenScaleEnter());
        foreach (var entry in dialogEntries)
        {
            // Append chains the tweens, so each entry appears after the previous one finishes.
            sequence.Append(entry.Show(0f));
        }
        return sequence;
    }

    private Tween SlotTweenEntry(Image slot)
    {
        slot.rectTransform.localScale = Vector3.zero;
        slot.color = new Color(0, 0, 0, 0);

        Sequence sequence = DOTween.Sequence();

        if (slot.sprite != null)
        {
            sequence.Append(slot.rectTransform.DOScale(Vector3.one, 0.25f));
            sequence.Join(slot.DOColor(new Color(1, 1, 1, 1), 0.25f));
        }

        return sequence;
    }
}
