using UnityEngine;

/// <summary>
/// Something the player can act on.
/// </summary>
public class Interactable : MonoBehaviour
{
    [SerializeField] private string interactActionName;

    public string InteractActionName { get { return interactActionName; } }
}
