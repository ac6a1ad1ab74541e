/*
 * Scatters a burst of six child objects, each with a random velocity whose integer components
 * range from -5 to 5. The whole burst drifts back one unit per second and destroys itself after 36
 * frames.
 */
using UnityEngine;

public class GoldBoom : MonoBehaviour
{
    int index;
    Vector3[] goldSpeed = new Vector3[6];

    void Start()
    {
        for (int i = 0; i < goldSpeed.Length; i++)
        {
            goldSpeed[i] = new Vector3(Random.Range(-5, 6), Random.Range(-5, 6), Random.Range(-5, 6));
        }
    }
    void Update()
    {
        index++;
        transform.position -= Vector3.forward * Time.deltaTime;
        for (int i = 0; i < goldSpeed.Length; i++)
        {
            transform.GetChild(i).position += goldSpeed[i] * Time.deltaTime;
        }
        if (index > 35)
            Destroy(gameObject);
    }
}
