using UnityEngine;

/// <summary>
/// Something the player can look at, and maybe pick up.
/// </summary>
public class BaseEntity : MonoBehaviour
{
    [SerializeField] private string entityName;
    [SerializeField] private bool canGetItem;

    public string EntityName { get { return entityName; } }
    public bool CanGetItem { get { return canGetItem; } }
}
