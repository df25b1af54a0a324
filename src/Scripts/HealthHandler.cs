/*
 * Tracks an object's health and mirrors it as a percentage on an optional slider. Each frame, once
 * health is zero or less, it spawns a replacement object and destroys this one. Damage arrives
 * through TakeHits or ExplodeDamage; ExplodeDamage is the method that area explosions call by
 * SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthHandler : MonoBehaviour {

    public Slider HealthSlider;
    public float HealthRemaining;
    public float maxHealth;
    public Rigidbody RigeedBodeh;

    public GameObject objectToSpawn;

	void Start () {

        HealthRemaining = maxHealth;  

	}

	void Update () {
        UpdateSliderHealth();
        CheckIfDead();
	}

    void UpdateSliderHealth () {
        if (HealthSlider != null){

            // The slider runs from 0 to 100: 30 of 120 health shows 25.
            HealthSlider.value = (HealthRemaining / maxHealth) * 100;

        }
    }

    public void TakeHits (float DamageToTake) {

        HealthRemaining -= DamageToTake;

    }

    public void SendTargetFlying (GunHit gunHit) {

        RigeedBodeh.isKinematic = false;
        // Applies a force of 100 from the hit point with a radius of 10, while the body is briefly
        // non-kinematic.
        RigeedBodeh.AddExplosionForce(100, gunHit.rayCastHit.point, 10);
        StartCoroutine("UndoRigid");

    }

    IEnumerator UndoRigid(){
        yield return new WaitForSeconds(0.01f);
        // Restoring kinematic after 0.01 s stops physics from moving the body, so the push is only
        // a short jolt.
        RigeedBodeh.isKinematic = true;
    }

    public void ExplodeDamage (float DamageToReceive) {

        HealthRemaining -= DamageToReceive;

    }

    void CheckIfDead () {

        if (HealthRemaining <= 0 && gameObject != null)
        {

            Instantiate(objectToSpawn, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
