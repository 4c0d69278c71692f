/*
 * Base for components whose subclasses define how they are shown and hidden.
 */
using UnityEngine;

public abstract class Dialog : MonoBehaviour
{
    public abstract void Show();
    public abstract void Hide();
}
