/*
 * Spawns one Enemy clone when a Player-tagged collider first enters this zone, then follows that
 * clone and shows or hides it as players enter and leave. Create goes from 0 to 1 on entry and
 * from 1 to 3 on the next Update, once the clone exists. It returns from 1 to 0 if the player
 * leaves before that Update. In state 3 the zone tracks the clone's position and destroys itself
 * once the clone's Health falls below 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpawnZone : MonoBehaviour {
	
	public int Create;
	public Transform Enemy;
	public Transform Clone;
	public string Child1 = String.Empty;
	public string Child2 = String.Empty;
	public int rotate;
	
	public virtual void  Start (){
		rotate = UnityEngine.Random.Range(0, 360);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotate, 0);
	}
	
	public virtual void  Update (){
		// State 3 is checked before state 1, so the frame that creates the clone does not read its
		// health yet.
		if (Create == 3) {
			PlayerHealth CloneHealth = (PlayerHealth)Clone.GetComponent("PlayerHealth");
			transform.position = Clone.position;
			if (CloneHealth.Health < 1) {
				Destroy(gameObject);
			}
		}
		if (Create == 1) {
			Clone = (Transform)Instantiate(Enemy, transform.position, transform.rotation);
			Create = 3;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
		if (other.transform.tag == "Player" && Create == 0) {
			Create = 1;
		}
		if (other.transform.tag == "Player" && Create == 3) {
			// Child1 and Child2 name children of the clone, looked up with Find, that are toggled
			// along with it.
			Clone.active = true;
			Clone.Find(Child1).active = true;
			Clone.Find(Child2).active = true;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider  other  ){
		if (other.transform.tag == "Player" && Create == 1) {
			Create = 0;
		}
		if (other.transform.tag == "Player" && Create == 3) {
			Clone.active = false;
			Clone.Find(Child1).active = false;
			Clone.Find(Child2).active = false;
		}
	}
	
	public virtual void  Main (){
	}
}
