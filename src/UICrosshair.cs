/*
 * Animates the crosshair and its three text labels in response to the four look events raised by
 * itemController. Looking at an entity enlarges the crosshair and shows the entity's name, plus a
 * pickup hint when the entity allows it. Looking at an interactable recolors the crosshair and
 * shows its action name. Labels appear by tweening their X scale from 0 to 1, and they vanish by
 * tweening it back and clearing the text on completion. currentEntity, currentInteractable and
 * canPickup record what is shown, so label tweens start only when that changes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using JALNEDOR.Utils;
using JALNEDOR.Utils.Events;

public class UICrosshair : MonoBehaviour
{
    [Header("References")]
    public RectTransform crosshairRoot;
    public PlayerItemController itemController;

    public Image crosshairBorders;
    public Image crosshairCenter;

    public TextMeshProUGUI itemNameText;
    public TextMeshProUGUI interactableActionLeftText;
    public TextMeshProUGUI interactableActionRightText;

    [Header("Configuration")]
    public float animationDuration = 0.25f;

    /// <summary>
    /// Each label has its own SafeTween, and every show or hide tween for that label is passed
    /// through it.
    /// </summary>
    private SafeTween itemNameTextTween = new SafeTween(SafeTween.SafeTweenPriority.New, SafeTween.SafeTweenMode.Kill, null);
    private SafeTween interactableActionTextLeftTween = new SafeTween(SafeTween.SafeTweenPriority.New, SafeTween.SafeTweenMode.Kill, null);
    private SafeTween interactableActionTextRightTween = new SafeTween(SafeTween.SafeTweenPriority.New, SafeTween.SafeTweenMode.Kill, null);
    /// <summary>
    /// True while the left label shows the pickup hint; CheckPickupItem compares against it to skip
    /// tweens that would change nothing.
    /// </summary>
    private bool canPickup = false;
    private BaseEntity currentEntity;
    private Interactable currentInteractable;

    void Start()
    {
        SubscribeEvents();
        StartTween();
    }

    private void SubscribeEvents()
    {
        itemController.OnLookingEntity += OnLookingEntity;
        itemController.OnDontLookingEntity += OnDontLookingEntity;
        itemController.OnInteractableItem += OnInteractableItem;
        itemController.OnNoInteractableItem += OnNoInteractableItem;
    }

    void OnLookingEntity(BaseEntity entity)
    {
        // Crosshair size tweens start on every call, even when the entity is unchanged.
        crosshairRoot.DOScale(1.0f, animationDuration);
        crosshairBorders.rectTransform.DOScale(1.5f, animationDuration);

        // The name and the pickup hint update only for a new entity.
        if (currentEntity != entity)
        {
            currentEntity = entity;
            itemNameTextTween.Set(itemNameText.rectTransform.DOScale(Vector3.one, 0.1f));
            itemNameText.text = currentEntity.EntityName;

            // A change in CanGetItem on the same entity shows up only after the player looks
            // elsewhere.
            CheckPickupItem(entity);
        }
    }

    void CheckPickupItem(BaseEntity entity)
    {
        // Null counts as no pickup. For example, canPickup true with a null entity gives false, so
        // the hint is hidden.
        if (canPickup == (entity != null && entity.CanGetItem))
            return;

        if (entity != null && entity.CanGetItem)
        {
            interactableActionTextLeftTween.Set(interactableActionLeftText.rectTransform.DOScale(Vector3.one, 0.1f));
            interactableActionLeftText.text = "PickUp";
        }
        else
        {
            // The text is cleared only after the label has collapsed, so it stays readable while
            // shrinking.
            interactableActionTextLeftTween.Set(interactableActionLeftText.rectTransform.DOScale(new Vector3(0.0f, 1.0f, 1.0f), 0.1f).OnComplete(() =>
            {
                interactableActionLeftText.text = string.Empty;
            }));
        }

        canPickup = (entity != null && entity.CanGetItem);
    }

    void OnDontLookingEntity()
    {
        crosshairRoot.DOScale(0.5f, animationDuration);
        crosshairBorders.rectTransform.DOScale(1.25f, animationDuration);

        if (currentEntity != null)
        {
            currentEntity = null;
            itemNameTextTween.Set(itemNameText.rectTransform.DOScale(new Vector3(0.0f, 1.0f, 1.0f), 0.1f).OnComplete(() =>
            {
                itemNameText.text = string.Empty;
            }));
        }

        // currentEntity is null here, so this hides the pickup hint if it is shown.
        CheckPickupItem(currentEntity);
    }

    void OnInteractableItem(Interactable interactable)
    {
        crosshairBorders.DOColor(Color.black, animationDuration);
        crosshairCenter.DOColor(Color.green, animationDuration);

        // The right label restarts only for a different interactable; the colors tween again on
        // every call.
        if (interactable != currentInteractable)
        {
            currentInteractable = interactable;
            interactableActionTextRightTween.Set(interactableActionRightText.rectTransform.DOScale(Vector3.one, 0.1f));
            interactableActionRightText.text = currentInteractable.InteractActionName;
        }
    }

    void OnNoInteractableItem()
    {
        crosshairBorders.DOColor(Color.white, animationDuration);
        crosshairCenter.DOColor(Color.black, animationDuration);

        if (currentInteractable != null)
        {
            currentInteractable = null;
            interactableActionTextRightTween.Set(interactableActionRightText.rectTransform.DOScale(new Vector3(0.0f, 1.0f, 1.0f), 0.1f).OnComplete(() =>
            {
                interactableActionRightText.text = string.Empty;
            }));
        }
    }

    void StartTween()
    {
        // Starts hidden, with the crosshair at zero scale and the labels at zero width, which are
        // the states the show tweens expand from.
        crosshairRoot.localScale = Vector3.zero;
        crosshairBorders.rectTransform.localScale = Vector3.one * 1.25f;
        itemNameText.rectTransform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
        interactableActionRightText.rectTransform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
        interactableActionLeftText.rectTransform.localScale = new Vector3(0.0f, 1.0f, 1.0f);

        var sequence = DOTween.Sequence();
        // After 1.5 s the crosshair grows to 0.5, the same size used when no entity is looked at.
        sequence.AppendInterval(1.5f);
        sequence.Append(crosshairRoot.DOScale(0.5f, animationDuration));
    }
}
