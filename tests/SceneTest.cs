using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's world and Time are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world of the stand-in.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        StandIn.NewWorld();
    }

    protected static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The player at the origin looking along z at a pickable product named Apple that can be bought.
    /// </summary>
    protected static UICrosshair Crosshair(out PlayerItemController eye)
    {
        eye = Add<PlayerItemController>("Player");
        var crosshair = Add<UICrosshair>("Crosshair");
        crosshair.itemController = eye;
        crosshair.crosshairRoot = crosshair.gameObject.AddComponent<RectTransform>();
        crosshair.crosshairBorders = Add<Image>("Borders");
        crosshair.crosshairCenter = Add<Image>("Center");
        crosshair.itemNameText = Add<TextMeshProUGUI>("Name");
        crosshair.interactableActionLeftText = Add<TextMeshProUGUI>("Left");
        crosshair.interactableActionRightText = Add<TextMeshProUGUI>("Right");

        var product = Add<Collider>("Product");
        product.transform.position = new Vector3(0, 0, 1);
        StandIn.Set(product.gameObject.AddComponent<BaseEntity>(), "entityName", "Apple");
        StandIn.Set(product.GetComponent<BaseEntity>(), "canGetItem", true);
        StandIn.Set(product.gameObject.AddComponent<Interactable>(), "interactActionName", "Buy");
        return crosshair;
    }
}
