/*
 * Destroys the assigned bullet object when it collides with the player, walls, out-of-bounds areas
 * or a tower.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {

    public GameObject BulletObj;

    void OnCollisionEnter (Collision other) {
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Walls" || other.gameObject.tag == "OutOfBounds" || other.gameObject.tag == "Tower"){
           
            Destroy(BulletObj);
		}
	}
}
