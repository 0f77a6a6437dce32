/*
 * Steers one chasing enemy. Each frame it gathers every object tagged Player, Civil or Bot,
 * measures the horizontal distance to each, reorders the list, and takes slot 0 as its target.
 * Within 30 + Dist units it faces the target and walks, spawning Trails at ZoneofAttack every 0.2
 * s. Under 2 units it enables Fight and subtracts Damage from the target's PlayerHealth at most
 * once a second. Start sets Dist to 50 when the Prefences Level is 1, which widens the chase range
 * to 80.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NemesisAttack : MonoBehaviour {
	
	public Transform Target;
	public float SpeedAnim;
	public Transform ZoneofAttack;
	public Transform Trails;
	public double ShagTime;
	public int CanSee1;
	public int NearPlayer;
	public int Damage = 10;
	public double LastTime;
	public int DistanceX;
	public int DistanceZ;
	public int DistanceR;
	public int rotate;
	public GameObject[] Targets;
	public Transform Fight;
	public UnityScript.Lang.Array Distance = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array Distance2 = new UnityScript.Lang.Array();
	public int N = 5;
	public int i;
	public int i2;
	public int i3;
	public GameObject i4;
	public GameObject Shagi;
	public int Dist;
	
	public virtual void  Start (){
		Prefences Prefs = (Prefences)transform.Find("/Prefences1").GetComponent("Prefences");
		if (Prefs.Level == 1) {
			Dist = 50;
		} else {
			Dist = 0;
		}
		N = 2;
		Shagi.active = false;
		Fight.active = false;
		rotate = UnityEngine.Random.Range(0, 360);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotate, 0);
		Targets = UnityEngine.GameObject.FindGameObjectsWithTag("Player");
		N = Targets.Length;
		Target = Targets[0].transform;
		animation["MoveN"].speed = 0.6f;
		// Damage is rerolled per instance, and the integer Random.Range excludes its upper bound,
		// so the default 10 becomes a value from 8 to 11.
		Damage = UnityEngine.Random.Range(Damage - 2, Damage + 2);
	}
	
	public virtual GameObject  Update (){
		Targets = UnityEngine.GameObject.FindGameObjectsWithTag("Player");
		Targets = (GameObject[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(GameObject), Targets, UnityEngine.GameObject.FindGameObjectsWithTag("Civil"));
		Targets = (GameObject[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(GameObject), Targets, UnityEngine.GameObject.FindGameObjectsWithTag("Bot"));
		N = Targets.Length;
		;
		i = 0;
		// If any slot holds a destroyed object, the later entries are shifted down one and Update
		// returns at once, so that frame does no chasing.
		while (i < N) {
			if (!Targets[i]) {
				i2 = i;
				for (
				; i2 < N - 1; i2++) {
					Targets[i2] = Targets[i2 + 1];
				}
				return Targets[N - 1];
			}
			;
			i++;
		}
		if (N < 2) {
			Fight.active = false;
		}
		i = 0;
		for (
		; i < N; i++) {
			if (Targets[i]) {
				// Distances are truncated to int at each step: offsets of 3.7 and 4.9 become 3 and
				// 4, giving 25 and a stored distance of 5.
				DistanceX = (int)(transform.position.x - Targets[i].transform.position.x);
				DistanceZ = (int)(transform.position.z - Targets[i].transform.position.z);
				DistanceR = DistanceX * DistanceX + DistanceZ * DistanceZ;
				DistanceR = (int)UnityEngine.Mathf.Sqrt(DistanceR);
				Distance[i] = DistanceR;
			}
			;
		}
		i = 0;
		for (
		; i < N; i++) {
			// For each target whose current distance is under 50, any entry with a larger distance
			// is swapped with it. Targets is swapped together with Distance so each object keeps
			// its own distance.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", Distance[i], 50))) {
				i2 = 0;
				for (
				; i2 < N; i2++) {
					if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Distance[i2], Distance[i])) && Targets[i]) {
						i3 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Distance[i2]);
						Distance[i2] = Distance[i];
						Distance[i] = i3;
						i4 = Targets[i2];
						Targets[i2] = Targets[i];
						Targets[i] = i4;
					}
				}
			}
		}
		// With no target left there is no one to chase.
		if (N == 0) {
			return null;
		}
		DistanceR = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Distance[0]);
		Target = Targets[0].transform;
		// With Dist 0, a distance of 2 to 29 walks toward the target at 4 units per second. A
		// distance of 30 or more stops and hides Shagi, and 0 or 1 attacks.
		if (DistanceR < 30 + Dist && DistanceR > 1) {
			Shagi.active = true;
			Fight.active = false;
			transform.LookAt(Target);
			rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 4));
			animation.Play("MoveN");
			if (!(UnityEngine.Time.time <= ShagTime + 0.2f)) {
				UnityEngine.Object.Instantiate(Trails, ZoneofAttack.position, ZoneofAttack.rotation);
				ShagTime = UnityEngine.Time.time;
			}
		} else {
			if (DistanceR > 29 + Dist) {
				Shagi.active = false;
				rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 0));
			}
			if (DistanceR < 2) {
				Fight.active = true;
				rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 0));
				transform.LookAt(Target);
				animation.Play("FightN");
				// The target must carry PlayerHealth, whose own Update destroys it once Health
				// drops below 1.
				PlayerHealth Health = (PlayerHealth)Target.GetComponent("PlayerHealth");
				if (!(UnityEngine.Time.time <= LastTime + 1)) {
					Health.Health = Health.Health - Damage;
					LastTime = UnityEngine.Time.time;
				}
			}
		}
		return null;
	}
	
	public virtual void  Main (){
	}
}
