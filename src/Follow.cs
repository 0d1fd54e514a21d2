using UnityEngine;

/// <summary>
/// While DisplayOn, keeps this object level with the target on x.
/// </summary>
public class Follow : MonoBehaviour
{
	public bool DisplayOn;
	public Transform target;

	void Update()
	{
		if (DisplayOn)
		{
			transform.position = new Vector3(target.position.x, transform.position.y, transform.position.z);
		}
	}
}
