/*
 * Applies a projectile hit on trigger contact. An object named Zombi is swapped for ReplaceUnit at
 * once, whatever Damage is. An object named Nemesis loses Damage from its PlayerHealth and is
 * removed by that component once its Health drops below 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RPG : MonoBehaviour {
	
	public int Damage;
	public Transform ReplaceUnit;
	
	public virtual void  Start (){
	}
	
	public virtual void  OnTriggerEnter ( Collider  collision  ){
		if (collision.transform.name == "Zombi") {
			Instantiate(ReplaceUnit, collision.transform.position, collision.transform.rotation);
			Destroy(collision.gameObject);
		}
		if (collision.transform.name == "Nemesis") {
			PlayerHealth NemesisHealth = (PlayerHealth)collision.transform.GetComponent("PlayerHealth");
			NemesisHealth.Health = NemesisHealth.Health - Damage;
		}
	}
	
	public virtual void  Main (){
	}
}
