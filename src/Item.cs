using UnityEngine;

/// <summary>
/// A product: one asset that orders and purchases share.
/// </summary>
public class Item : ScriptableObject
{
    public Sprite icon;
    public int price;
}
