/*
 * Zeroes the z rotation of the object every frame, keeping x and y.
 */
using UnityEngine;

public class Trail0 : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
	}
}
