/*
 * Drives a zombie that picks the nearest target among objects tagged Player, Civil or Bot, walks
 * to it when it is in sight range, and hits it in melee. Start randomizes the facing, the walk
 * animation speed and the damage, and widens the sight range by 50 on Level 1 of Prefences. Update
 * rebuilds the target list each frame and computes whole-unit distances. It then moves the closest
 * target toward index 0 and chooses chase, idle or fight from that distance.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ZombiAttack : MonoBehaviour
{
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

	public GameObject Camera1;

	public int Dist;

	public void Start()
	{
		Prefences prefences = (Prefences)transform.Find("/Prefences1").GetComponent("Prefences");
		if (prefences.Level == 1)
		{
			Dist = 50;
		}
		else
		{
			Dist = 0;
		}
		Shagi.active = false;
		Fight.active = false;
		rotate = UnityEngine.Random.Range(0, 360);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotate, 0f);
		Targets = GameObject.FindGameObjectsWithTag("Player");
		Target = Targets[0].transform;
		SpeedAnim = UnityEngine.Random.Range(2.8f, 3.2f);
		animation["Move"].speed = SpeedAnim;
		animation["IdleZ"].speed = 0.3f;
		// The integer form of Range excludes its maximum, so a Damage of 10 becomes 8 to 11.
		Damage = UnityEngine.Random.Range(Damage - 2, Damage + 2);
	}

	public GameObject Update()
	{
		Targets = GameObject.FindGameObjectsWithTag("Player");
		Targets = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Targets, GameObject.FindGameObjectsWithTag("Civil"));
		Targets = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Targets, GameObject.FindGameObjectsWithTag("Bot"));
		N = Targets.Length;
		// With one target left, Victory is set to -1, the value Time1 handles as a loss.
		if (N == 1)
		{
			Camera1 = GameObject.FindGameObjectWithTag("MainCamera");
			AllPages allPages = (AllPages)Camera1.GetComponent("AllPages");
			allPages.Victory = -1;
		}
		if (N < 2)
		{
			Fight.active = false;
		}
		i = 0;
		while (i < N)
		{
			// A destroyed target ends the frame early after the later entries are shifted down;
			// distances are measured again on the next frame's fresh list.
			if (!Targets[i])
			{
				i2 = i;
				while (i2 < N - 1)
				{
					Targets[i2] = Targets[i2 + 1];
					i2++;
				}
				return Targets[N - 1];
			}
			i++;
		}
		i = 0;
		while (i < N)
		{
			if (Targets[i])
			{
				DistanceX = (int)(transform.position.x - Targets[i].transform.position.x);
				DistanceZ = (int)(transform.position.z - Targets[i].transform.position.z);
				DistanceR = DistanceX * DistanceX + DistanceZ * DistanceZ;
				// Offsets are truncated before squaring, and the root is truncated too; for
				// example, offsets 3.7 and 4.2 give 3 and 4, so the distance is 5.
				DistanceR = (int)Mathf.Sqrt(DistanceR);
				Distance[i] = DistanceR;
			}
			i++;
		}
		i = 0;
		while (i < N)
		{
			// Only targets within sight are moved: each one swaps with every entry holding a
			// larger distance. For example, with Dist 0, [30, 10] becomes [10, 30].
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", Distance[i], 25 + Dist)))
			{
				i2 = 0;
				while (i2 < N)
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Distance[i2], Distance[i])) && Targets[i])
					{
						i3 = RuntimeServices.UnboxInt32(Distance[i2]);
						Distance[i2] = Distance[i];
						Distance[i] = i3;
						i4 = Targets[i2];
						Targets[i2] = Targets[i];
						Targets[i] = i4;
					}
					i2++;
				}
			}
			i++;
		}
		// With no target left there is no one to chase.
		if (N == 0)
		{
			return null;
		}
		DistanceR = RuntimeServices.UnboxInt32(Distance[0]);
		Target = Targets[0].transform;
		// With Dist 0, whole distances 2-24 chase, 25 and more idle, and 0-1 fight; Level 1 raises
		// the chase limit to 74.
		if (DistanceR < 25 + Dist && DistanceR > 1)
		{
			Shagi.active = true;
			Fight.active = false;
			transform.LookAt(Target);
			rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 4.2f));
			animation.Play("Move");
			if (!(Time.time <= ShagTime + 0.2f))
			{
				UnityEngine.Object.Instantiate(Trails, ZoneofAttack.position, ZoneofAttack.rotation);
				ShagTime = Time.time;
			}
		}
		else
		{
			if (DistanceR > 24 + Dist)
			{
				Shagi.active = false;
				animation.Play("IdleZ");
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 0f));
			}
			if (DistanceR < 2 && N > 1)
			{
				Fight.active = true;
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 0f));
				transform.LookAt(Target);
				animation.Play("FightZ");
				PlayerHealth playerHealth = (PlayerHealth)Target.GetComponent("PlayerHealth");
				// Damage is applied at most once per second while the zombie is in contact.
				if (!(Time.time <= LastTime + 1f))
				{
					playerHealth.Health -= Damage;
					LastTime = Time.time;
				}
			}
		}
		return null;
	}
}
