using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// [Serializable] required to expose UnityEvents in the inspector panel.
/// </summary>
[Serializable]
public class UnityEventInt : UnityEvent<float, Collision>
{
}
