/*
 * Lazily creates a single Brand object from the "Brand" resource under the ground controller and
 * positions it along z.
 */
using UnityEngine;

public class Brand : MonoBehaviour {

	static Brand _instance;


	internal static Brand instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = Instantiate(Resources.Load<GameObject>("Brand"));
				obj.name = "Brand";
				obj.transform.parent = GameController.instance.theGroundController;
				_instance = obj.AddComponent<Brand>();
			}
			return _instance;
		}
	}

	void Start () {
	}

	void Update () 
	{
	}

	internal void MoveBrand()
	{
		// Position is forward × (mean × extent/4 + extent − 10). For example, extent 40 and mean 2
		// give 20 + 30 = 50.
		transform.position = Vector3.forward * GameController.instance.mean * TheGround.extent / 4 + Vector3.forward * (TheGround.extent - 10);
	}
}
