/*
 * Player contact adds a shield charge, asks PlayerMovement through GameData to apply it, and
 * destroys this pickup after 0.2 s.
 */
using UnityEngine;

public class ShieldPick : MonoBehaviour {
    public void OnTriggerEnter2D(Collider2D other) {

        if (other.tag == "PLAYER")
        {
            GameData.gData.Shield +=1;
            GameData.gData.isShielded = true;
            Destroy(gameObject, 0.2f);
        }
    }
}
