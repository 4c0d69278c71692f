/*
 * Each call assigns a clip picked by clips.Random() to asource and plays it.
 */
using UnityEngine;
using JALNEDOR.Utils;

public class Footstep : MonoBehaviour
{
    public AudioSource asource;
    public AudioClip[] clips;

    public void DoFootstep()
    {
        asource.clip = clips.Random();
        asource.Play();
    }
}
