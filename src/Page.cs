/*
 * Makes a collectible page that spins 3 degrees per frame. The first touch by either gunner hides
 * it, adds one to the AllPages counter on the main camera and plays its sound. OnGUI then shows
 * the running count for one second before destroying the page.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Page : MonoBehaviour {
	
	public int Full;
	public int rotate;
	public MeshRenderer  MeshRender;
	public double LastTime2;
	public GameObject other1;
	public int a;
	
	public virtual void  Start (){
		other1 = UnityEngine.GameObject.FindGameObjectWithTag("MainCamera");
		MeshRender = (MeshRenderer)GetComponent(typeof(MeshRenderer));
	}
	
	public virtual void  Update (){
		// rotate climbs in steps of 3, so it reaches 360 exactly after 120 frames and wraps to 0.
		if (rotate == 360) {
			rotate = 0;
		}
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotate, 0);
		rotate += 3;
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
		// Only the gunners count, and only once: the page is not removed until one second later.
		if (Full == 0 && (other.transform.name == "Gunner 1" || other.transform.name == "Gunner 2")) {
			AllPages Pages = (AllPages)other1.transform.GetComponent("AllPages");
			Pages.PageCollectide = Pages.PageCollectide + 1;
			a = Pages.PageCollectide;
			MeshRender.enabled = false;
			LastTime2 = UnityEngine.Time.time;
			Full = 1;
			audio.Play();
		}
	}
	
	public virtual void  OnGUI (){
		// The label shows a, the count captured at pickup, so two pages taken close together each
		// show their own number.
		if (Full == 1 && !(UnityEngine.Time.time >= LastTime2 + 1)) {
			UnityEngine.GUI.TextField(new Rect(10, 347, 200, 22), (("Found page, collected " + a) + "/9"));
		}
		if (Full == 1 && !(UnityEngine.Time.time <= LastTime2 + 1)) {
			Destroy(gameObject);
		}
	}
	
	public virtual void  Main (){
	}
}
