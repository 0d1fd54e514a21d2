/*
 * Sets the animator's JumpStart flag on each enable; disableFx clears it and deactivates the
 * object, so the next enable replays the effect.
 */
using UnityEngine;

public class TransitionScript : MonoBehaviour
{
    private Animator fxAnimator;
    
	public void Awake()
	{
        fxAnimator = GetComponent<Animator>();
	}
    
	public void OnEnable()
	{
        fxAnimator.SetBool("JumpStart", true);
    }
    
	private void disableFx()
	{
        fxAnimator.SetBool("JumpStart", false);
        gameObject.SetActive(false);
    }
	
}
