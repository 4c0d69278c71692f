/*
 * Each frame turns this object to face directly away from the main camera, which is cached in
 * Awake.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    private Camera camera;

    void Awake()
    {
        camera = Camera.main;
    }

    void Update()
    {
        transform.LookAt(-(camera.transform.position - transform.position) + transform.position);
    }
}
