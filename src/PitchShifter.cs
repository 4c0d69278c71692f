/*
 * Sets asource to a random pitch between pitch.x and pitch.y once, at Start.
 */
using UnityEngine;

public class PitchShifter : MonoBehaviour
{
    public AudioSource asource;
    public Vector2 pitch = new Vector2(0.85f, 1.1f);

    private void Start()
    {
        asource.pitch = Random.Range(pitch.x, pitch.y);
    }
}
