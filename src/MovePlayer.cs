using UnityEngine;
using System;

[System.Serializable]
public class MovePlayer : MonoBehaviour {
	
	public int Forward;
	public int Run;
	public int Speed;
	public int Back;
	public Transform Trails;
	public Transform TrailsRespawn;
	public Transform SoundShag;
	public Transform SoundDihanie;
	public float Rotation = 180f;
	public int Right;
	public int Left;
	public float sensitivity = 1;
	/// <summary>
	/// Stamina: drains while running, refills at rest up to 7; below 3 the breathing sound plays.
	/// </summary>
	public float Fatigue = 7;
	public double LastTime;
	public double ShagTime;
	
	public virtual void  Start (){
		// Depends on an object at the scene root named "Prefences1" carrying a Prefences
		// component; without it this line throws.
		Prefences OtherScript = ((Prefences)(((Component)((Component)((Component)this).transform.Find("/Prefences1")).GetComponent("Prefences")))  );
		sensitivity = OtherScript.SpeedOfRotation1;
		((Component)this).animation.Play("Idle");
		((Component)SoundShag).active = false;
		((Component)SoundDihanie).active = false;
		((Component)this).animation["Run"].speed = 1.4f;
		((Component)this).animation["RunDr"].speed = 1.4f;
	}
	
	public virtual void  Update (){
		Move();
		Rotate();
		((Component)this).rigidbody.velocity = ((Component)this).transform.TransformDirection((new Vector3((float)0, (float)(- 1), (float)Speed)));
		// Drops a footprint at most once every 0.2 s while moving, e.g. about 5 trails per second
		// of walking.
		if (!(UnityEngine.Time.time <= ShagTime + 0.2f) && (Forward == 1 || Back == 1)) {
			Transform Trail = null;
			Trail = (Transform)(UnityEngine.Object.Instantiate(Trails, TrailsRespawn.position, TrailsRespawn.rotation));
			ShagTime = UnityEngine.Time.time;
		}		
		if (Speed != 0) {
			((Component)SoundShag).active = true;
			if (Run == 1) {
				((Component)SoundShag).audio.pitch = 1.5f;
			} else {
				((Component)SoundShag).audio.pitch = 1.2f;
			}
		} else {
			((Component)SoundShag).active = false;
		}
		// Refills 0.1 per 0.1 s when not running, about 1 point per second; the cap check means it
		// can overshoot 7 by one step.
		if (Run == 0 && !(UnityEngine.Time.time <= LastTime + 0.1f) && !(Fatigue >= 7)) {
			Fatigue += 0.1f;
			LastTime = UnityEngine.Time.time;
		}
		// The two checks leave the breathing sound unchanged at exactly 3.
		if (!(Fatigue >= 3)) {
			((Component)SoundDihanie).active = true;
		}
		if (!(Fatigue <= 3)) {
			((Component)SoundDihanie).active = false;
		}
	}
	
	public virtual void  Move (){
		// Weapon 3 is the heavy weapon: it forbids running and drains stamina on any movement.
		Fire other = (Fire)(((Component)((Component)this).gameObject).GetComponent("Fire"));
		if (Run == 1 && other.Weapon == 3) {
			Run = 0;
		}
		if (Forward == 0 && Back == 0 && other.Weapon == 3) {
			((Component)this).animation.Play("IdleRpg");
		}
		// && binds tighter than ||, so each side pairs a key with its own gunner.
		if (UnityEngine.Input.GetKeyDown(KeyCode.W) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyDown(KeyCode.UpArrow) && ((Component)this).transform.name == "Gunner 2") {
			Forward = 1;
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.S) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyDown(KeyCode.DownArrow) && ((Component)this).transform.name == "Gunner 2") {
			Back = 1;
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.W) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyUp(KeyCode.UpArrow) && ((Component)this).transform.name == "Gunner 2") {
			Run = 0;
			Forward = 0;
			if (Back == 0) {
				if (other.Weapon == 1) {
					((Component)this).animation.Play("Idle");
				}
				if (other.Weapon == 2) {
					((Component)this).animation.Play("IdleDr");
				}
				if (other.Weapon == 3) {
					((Component)this).animation.Play("IdleRpg");
				}
			}
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.S) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyUp(KeyCode.DownArrow) && ((Component)this).transform.name == "Gunner 2") {
			Back = 0;
			if (Forward == 0) {
				if (other.Weapon == 1) {
					((Component)this).animation.Play("Idle");
				}
				if (other.Weapon == 2) {
					((Component)this).animation.Play("IdleDr");
				}
				if (other.Weapon == 3) {
					((Component)this).animation.Play("IdleRpg");
				}
			}
		}
		// Speed and animation are set only for a single direction; pressing both stops the gunner
		// unless running.
		if (Forward == 1 && Back == 0 && Run == 0) {
			Speed = 5;
			if (other.Weapon == 1) {
				((Component)this).animation.Play("MoveF");
			}
			if (other.Weapon == 2) {
				((Component)this).animation.Play("MoveFDr");
			}
			if (other.Weapon == 3) {
				((Component)this).animation.Play("MoveFRpg");
			}
		}
		if (Forward == 0 && Back == 1 && Run == 0) {
			Speed = - 6;
			if (other.Weapon == 1) {
				((Component)this).animation.Play("MoveB");
			}
			if (other.Weapon == 2) {
				((Component)this).animation.Play("MoveBDr");
			}
			if (other.Weapon == 3) {
				((Component)this).animation.Play("MoveBRpg");
			}
		}
		// With Run == 1 and both keys held this does not apply, so the run speed set below wins.
		if (Forward == 1 && Back == 1 && Run == 0 || Forward == 0 && Back == 0) {
			Speed = 0;
		}
		if (Forward == 1 && UnityEngine.Input.GetKeyDown(KeyCode.LeftShift) && ((Component)this).transform.name == "Gunner 1" || Forward == 1 && UnityEngine.Input.GetKeyDown(KeyCode.Keypad0) && ((Component)this).transform.name == "Gunner 2") {
			if (other.Weapon != 3) {
				Run = 1;
			}
		}
		// Run also ends once Fatigue goes negative, so stamina can dip just below zero before the
		// sprint stops.
		if (UnityEngine.Input.GetKeyUp(KeyCode.LeftShift) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyUp(KeyCode.Keypad0) && ((Component)this).transform.name == "Gunner 2" || !(Fatigue >= 0)) {
			Run = 0;
		}
		if (other.Weapon == 3) {
			if (Forward == 1 || Back == 1) {
				if (!(UnityEngine.Time.time <= LastTime + 0.1f)) {
					Fatigue -= 0.05f;
					LastTime = UnityEngine.Time.time;
				}
			}
		}
		// Running drains 0.1 per 0.1 s: from 7 to below 0 in roughly 7 seconds.
		if (Run == 1 && other.Weapon != 3) {
			if (!(UnityEngine.Time.time <= LastTime + 0.1f)) {
				Fatigue -= 0.1f;
				LastTime = UnityEngine.Time.time;
			}
			Speed = 10;
			if (other.Weapon == 1) {
				((Component)this).animation.Play("Run");
			}
			if (other.Weapon == 2) {
				((Component)this).animation.Play("RunDr");
			}
		}
	}
	
	public virtual void  Rotate (){
		if (UnityEngine.Input.GetKeyDown(KeyCode.A) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyDown(KeyCode.Keypad4) && ((Component)this).transform.name == "Gunner 2") {
			Left = 1;
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.D) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyDown(KeyCode.Keypad6) && ((Component)this).transform.name == "Gunner 2") {
			Right = 1;
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.A) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyUp(KeyCode.Keypad4) && ((Component)this).transform.name == "Gunner 2") {
			Left = 0;
		}
		if (UnityEngine.Input.GetKeyUp(KeyCode.D) && ((Component)this).transform.name == "Gunner 1" || UnityEngine.Input.GetKeyUp(KeyCode.Keypad6) && ((Component)this).transform.name == "Gunner 2") {
			Right = 0;
		}
		if (Left == 1 && Right == 0) {
			// Turns by sensitivity degrees each frame, so the turn rate depends on frame rate.
			Rotation = ((Component)this).transform.localEulerAngles.y - sensitivity;
		}
		if (Left == 0 && Right == 1) {
			Rotation = ((Component)this).transform.localEulerAngles.y + sensitivity;
		}
		((Component)this).transform.localEulerAngles = (new Vector3(((Component)this).transform.localEulerAngles.x, Rotation, (float)0));
	}
	
	public virtual void  Main (){
	}
}
