/*
 * Holds one GameObject per enumScreenList slot, two by default, and clears the references when
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenList : MonoBehaviour
{
	public GameObject[] _Screen = new GameObject[(int)enumScreenList.Count];

	protected void OnDestroy ()
	{
        if (_Screen != null) 
		for (int i=0; i<(int)enumScreenList.Count; i++)
		{
			_Screen[i]=null;
		}
	}
}
