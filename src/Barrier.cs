/*
 * Starts a barrier's animation in one of two ways: after a random delay, or once the player comes
 * within half a ground extent.
 */
using System.Collections;
using UnityEngine;

public class Barrier : MonoBehaviour {

	public bool selfMotion;

	void Awake()
	{
	}

	void Start()
	{
		if (selfMotion)
		{
			GetComponent<Animator>().enabled = false;
			StartCoroutine("IEWait");
		}
	}

	IEnumerator IEWait()
	{
		// Random.Range with ints excludes 76, so the delay runs from 0.02 to 1.5 seconds.
		yield return new WaitForSeconds(Random.Range(1, 76) * 0.02f);

		GetComponent<Animator>().enabled = true;
	}

	void Update()
	{
		if (!selfMotion)
		{
			if (transform.position.z - Player.instance.transform.position.z < TheGround.extent / 2)
			{
				// The trigger is set again on every frame while the barrier stays in range.
				GetComponent<Animator>().SetTrigger("Start");
			}
		}
	}
}
