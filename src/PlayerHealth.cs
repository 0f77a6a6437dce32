/*
 * Holds a hit-point count that other scripts lower. Once it falls below 1 the object is destroyed,
 * and a Replacement is spawned in its place if one is set. An object named Radio also sets Victory
 * on the camera's AllPages component.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayerHealth : MonoBehaviour {
	
	public int Health = 100;
	public GameObject Replacement;
	
	public virtual void  Start (){
		if (transform.name == "Zombi") {
			Health = 65;
		}
	}
	
	public virtual void  Update (){
		if (Health < 1) {
			if (transform.name == "Radio") {
				GameObject MainCamera = UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
				AllPages Script = (AllPages)MainCamera.GetComponent("AllPages");
				Script.Victory = 1;
			}
			if (Replacement) {
				Instantiate(Replacement, transform.position, transform.rotation);
			}
			Destroy(gameObject);
		}
	}
	
	public virtual void  Main (){
	}
}
