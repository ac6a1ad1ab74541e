/*
 * Gives public methods that reset a UI element's color or raycast flag, show a "Gold" child, or
 * add ten gold and stop this object's Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimEvents : MonoBehaviour {

	/// <summary>
	/// An Image takes precedence over a Text; if the object has neither, nothing changes.
	/// </summary>
	public void RestoreColor()
	{
		if (transform.GetComponent<Image> ()) {
			transform.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		} else if (transform.GetComponent<Text> ()) {
			transform.GetComponent<Text> ().color = new Color (1, 1, 1, 1);
		}
	}
	
	public void OpenRayCast()
	{
		if (transform.GetComponent<Image> ()) {
			transform.GetComponent<Image> ().raycastTarget = true;
		}
	}

	public void GetGold()
	{
		transform.FindChild ("Gold").gameObject.SetActive (true);
	}

	public void GetGift()
	{
		GameController.instance.gold += 10;
		// Turning off the Animator here stops this object's animation after the gold is added.
		GetComponent<Animator> ().enabled = false;
	}
}
