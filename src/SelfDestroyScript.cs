/*
 * Destroys its own GameObject three seconds after Start runs.
 */
using UnityEngine;

public class SelfDestroyScript : MonoBehaviour
{
	void Start()
	{
		Invoke("selfDestroy", 3.0f);
	}

	void selfDestroy()
	{
		Destroy(gameObject);
	}
}
