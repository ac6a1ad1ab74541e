/*
 * Moves the ground container backward at 20 units per second while a game is running. Resurgence
 * shifts the container by the stored resurgencePos offset.
 */
using UnityEngine;

public class TheGroundController : MonoBehaviour
{
    internal static TheGroundController instance;
    internal Vector3 resurgencePos;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

    void Update()
    {
        if (GameController.instance.isGaming)
        {
            transform.position -= Vector3.forward * Time.deltaTime * 20;
        }
    }
    internal void Resurgence()
    {
        transform.position += resurgencePos;
    }
}
