/*
 * Plays the jump effect whenever this object is enabled. After time seconds it resets the animator
 * flag and hides the object, so the next enable replays it.
 */
using UnityEngine;
using System.Collections;

public class JumpFXscript : MonoBehaviour {

    private Animator JumpfxAnimator;

    public float time;
    // Use this for initialization
    public void Awake()
    {
        JumpfxAnimator = GetComponent<Animator>();

    }
    public void  OnEnable() {

        JumpfxAnimator.SetBool("JumpStart", true);
        StartCoroutine(disableFx());

    }

    IEnumerator disableFx()
    {

        yield return new WaitForSeconds(time);
        JumpfxAnimator.SetBool("JumpStart", false);
        gameObject.SetActive(false);
       
    }
	

}
