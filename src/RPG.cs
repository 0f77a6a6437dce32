using UnityEngine;
using System;

[System.Serializable]
public class RPG : MonoBehaviour {
	
	public int Damage;
	public Transform ReplaceUnit;
	
	public virtual void  Start (){
	}
	
	public virtual void  OnTriggerEnter ( Collider  collision  ){
		if (((Component)collision).transform.name == "Zombi") {
			Transform Zombi = null;
			Zombi = (Transform)(UnityEngine.Object.Instantiate(ReplaceUnit, ((Component)collision).transform.position, ((Component)collision).transform.rotation));
			UnityEngine.Object.Destroy(((Component)collision).gameObject);
		}
		// Damage is applied on every trigger entry, so repeated contacts stack.
		if (((Component)collision).transform.name == "Nemesis") {
			PlayerHealth Zombi1 = ((PlayerHealth)(((Component)((Component)((Component)collision).transform).GetComponent("PlayerHealth")))  );
			Zombi1.Health = Zombi1.Health - Damage;
		}
	}
	
	public virtual void  Main (){
	}
}
