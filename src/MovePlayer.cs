/*
 * Drives one of two keyboard-controlled characters. The object's name picks the keys: "Gunner 1"
 * uses W, S, A, D and LeftShift, and "Gunner 2" uses the arrow keys and Keypad0/4/6. Move turns
 * key events into the Forward, Back and Run flags and a Speed, choosing animations by the Weapon
 * value of the Fire component on the same object. Rotate turns the Left and Right flags into a yaw
 * change. Update calls both each frame, then sets the rigidbody velocity, spawns Trails, sets the
 * SoundShag pitch and refills Fatigue.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MovePlayer : MonoBehaviour {
	
	/// <summary>
	/// Forward, Back, Run, Right and Left hold 0 or 1. They are set on key-down and cleared on
	/// key-up events rather than polled, so they persist between frames.
	/// </summary>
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
	/// Fatigue starts at 7. Sprinting drains it by 0.1 and moving with Weapon 3 by 0.05 per 0.1 s
	/// tick. Update refills it by 0.1 per tick while not running, but only while it is below 7.
	/// </summary>
	public float Fatigue = 7;
	public double LastTime;
	public double ShagTime;
	
	public virtual void  Start (){
		Prefences Prefs = (Prefences)transform.Find("/Prefences1").GetComponent("Prefences");
		sensitivity = Prefs.SpeedOfRotation1;
		animation.Play("Idle");
		SoundShag.active = false;
		SoundDihanie.active = false;
		animation["Run"].speed = 1.4f;
		animation["RunDr"].speed = 1.4f;
	}
	
	public virtual void  Update (){
		Move();
		Rotate();
		// Velocity is rebuilt every frame in local space, with y fixed at -1 and z equal to Speed;
		// for example Speed 10 while running gives 10 units per second along the facing.
		rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, Speed));
		// A trail is spawned at most once every 0.2 seconds while Forward or Back is held, and
		// ShagTime records the last spawn.
		if (!(UnityEngine.Time.time <= ShagTime + 0.2f) && (Forward == 1 || Back == 1)) {
			Instantiate(Trails, TrailsRespawn.position, TrailsRespawn.rotation);
			ShagTime = UnityEngine.Time.time;
		}		
		if (Speed != 0) {
			SoundShag.active = true;
			if (Run == 1) {
				SoundShag.audio.pitch = 1.5f;
			} else {
				SoundShag.audio.pitch = 1.2f;
			}
		} else {
			SoundShag.active = false;
		}
		// Recovery shares LastTime with the drains in Move, so only one of them applies per tick.
		// From 0, Fatigue needs at least about 7 seconds (70 ticks of 0.1) to get back to 7.
		if (Run == 0 && !(UnityEngine.Time.time <= LastTime + 0.1f) && !(Fatigue >= 7)) {
			Fatigue += 0.1f;
			LastTime = UnityEngine.Time.time;
		}
		// Below 3 SoundDihanie is switched on and above 3 it is switched off. At exactly 3 neither
		// branch fires, so it keeps its last state.
		if (!(Fatigue >= 3)) {
			SoundDihanie.active = true;
		}
		if (!(Fatigue <= 3)) {
			SoundDihanie.active = false;
		}
	}
	
	public virtual void  Move (){
		// Gun.Weapon selects the animation set: 1 uses the plain names, 2 the Dr suffix and 3 the
		// Rpg suffix. With Weapon 3, running is not allowed and Run is cleared at once.
		Fire Gun = (Fire)gameObject.GetComponent("Fire");
		if (Run == 1 && Gun.Weapon == 3) {
			Run = 0;
		}
		if (Forward == 0 && Back == 0 && Gun.Weapon == 3) {
			animation.Play("IdleRpg");
		}
		if (Input.GetKeyDown(KeyCode.W) && transform.name == "Gunner 1" || Input.GetKeyDown(KeyCode.UpArrow) && transform.name == "Gunner 2") {
			Forward = 1;
		}
		if (Input.GetKeyDown(KeyCode.S) && transform.name == "Gunner 1" || Input.GetKeyDown(KeyCode.DownArrow) && transform.name == "Gunner 2") {
			Back = 1;
		}
		if (Input.GetKeyUp(KeyCode.W) && transform.name == "Gunner 1" || Input.GetKeyUp(KeyCode.UpArrow) && transform.name == "Gunner 2") {
			Run = 0;
			Forward = 0;
			if (Back == 0) {
				if (Gun.Weapon == 1) {
					animation.Play("Idle");
				}
				if (Gun.Weapon == 2) {
					animation.Play("IdleDr");
				}
				if (Gun.Weapon == 3) {
					animation.Play("IdleRpg");
				}
			}
		}
		if (Input.GetKeyUp(KeyCode.S) && transform.name == "Gunner 1" || Input.GetKeyUp(KeyCode.DownArrow) && transform.name == "Gunner 2") {
			Back = 0;
			if (Forward == 0) {
				if (Gun.Weapon == 1) {
					animation.Play("Idle");
				}
				if (Gun.Weapon == 2) {
					animation.Play("IdleDr");
				}
				if (Gun.Weapon == 3) {
					animation.Play("IdleRpg");
				}
			}
		}
		// Walking forward sets Speed to 5 and backing sets it to -6, and with both keys or neither
		// held Speed drops to 0. These run before the sprint block below, which overrides Speed
		// with 10 while Run is 1.
		if (Forward == 1 && Back == 0 && Run == 0) {
			Speed = 5;
			if (Gun.Weapon == 1) {
				animation.Play("MoveF");
			}
			if (Gun.Weapon == 2) {
				animation.Play("MoveFDr");
			}
			if (Gun.Weapon == 3) {
				animation.Play("MoveFRpg");
			}
		}
		if (Forward == 0 && Back == 1 && Run == 0) {
			Speed = - 6;
			if (Gun.Weapon == 1) {
				animation.Play("MoveB");
			}
			if (Gun.Weapon == 2) {
				animation.Play("MoveBDr");
			}
			if (Gun.Weapon == 3) {
				animation.Play("MoveBRpg");
			}
		}
		if (Forward == 1 && Back == 1 && Run == 0 || Forward == 0 && Back == 0) {
			Speed = 0;
		}
		if (Forward == 1 && Input.GetKeyDown(KeyCode.LeftShift) && transform.name == "Gunner 1" || Forward == 1 && Input.GetKeyDown(KeyCode.Keypad0) && transform.name == "Gunner 2") {
			if (Gun.Weapon != 3) {
				Run = 1;
			}
		}
		// Running also stops when Fatigue falls below 0, so a full bar of 7 lasts about 7 seconds
		// of sprint. It restarts only on a new key-down of the run key while Forward is 1.
		if (Input.GetKeyUp(KeyCode.LeftShift) && transform.name == "Gunner 1" || Input.GetKeyUp(KeyCode.Keypad0) && transform.name == "Gunner 2" || !(Fatigue >= 0)) {
			Run = 0;
		}
		// With Weapon 3, any movement drains Fatigue by 0.05 per tick, half the sprint rate.
		if (Gun.Weapon == 3) {
			if (Forward == 1 || Back == 1) {
				if (!(UnityEngine.Time.time <= LastTime + 0.1f)) {
					Fatigue -= 0.05f;
					LastTime = UnityEngine.Time.time;
				}
			}
		}
		if (Run == 1 && Gun.Weapon != 3) {
			if (!(UnityEngine.Time.time <= LastTime + 0.1f)) {
				Fatigue -= 0.1f;
				LastTime = UnityEngine.Time.time;
			}
			Speed = 10;
			if (Gun.Weapon == 1) {
				animation.Play("Run");
			}
			if (Gun.Weapon == 2) {
				animation.Play("RunDr");
			}
		}
	}
	
	public virtual void  Rotate (){
		if (Input.GetKeyDown(KeyCode.A) && transform.name == "Gunner 1" || Input.GetKeyDown(KeyCode.Keypad4) && transform.name == "Gunner 2") {
			Left = 1;
		}
		if (Input.GetKeyDown(KeyCode.D) && transform.name == "Gunner 1" || Input.GetKeyDown(KeyCode.Keypad6) && transform.name == "Gunner 2") {
			Right = 1;
		}
		if (Input.GetKeyUp(KeyCode.A) && transform.name == "Gunner 1" || Input.GetKeyUp(KeyCode.Keypad4) && transform.name == "Gunner 2") {
			Left = 0;
		}
		if (Input.GetKeyUp(KeyCode.D) && transform.name == "Gunner 1" || Input.GetKeyUp(KeyCode.Keypad6) && transform.name == "Gunner 2") {
			Right = 0;
		}
		// Rotation is recomputed from the current yaw each frame that a single turn key is held,
		// so the step is sensitivity degrees per frame. With both keys or neither held, Rotation
		// keeps its last value. It starts at 180, so before any turn the yaw is forced to 180.
		if (Left == 1 && Right == 0) {
			Rotation = transform.localEulerAngles.y - sensitivity;
		}
		if (Left == 0 && Right == 1) {
			Rotation = transform.localEulerAngles.y + sensitivity;
		}
		// Pitch is kept and roll is forced to 0.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Rotation, 0);
	}
	
	public virtual void  Main (){
	}
}
