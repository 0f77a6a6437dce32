/*
 * Moves a companion toward a waypoint object unless its FriendAttack reports something close. Each
 * frame it reads the weapon from FriendWeapon to choose between two animation sets. It walks, or
 * runs while Left Shift is held, toward the waypoint, spawning tracks every 0.2 s, and plays one
 * idle animation when it stops. Create holds the pending idle: 1 or 2 request Idle or IdleDr, 5
 * means it was played, and 0 means walking.
 */
using UnityEngine;

[System.Serializable]
public class Waypoints : MonoBehaviour
{
	public GameObject Waypoint;

	public int DistanceX;

	public int DistanceZ;

	public float DistanceR;

	public float RandomRadiusX;

	public float RandomRadiusZ;

	public int Create;

	public GameObject Tracing;

	public Transform Tracingresp;

	public double Lasttime;

	public GameObject SoundShag;

	public void Start()
	{
		animation["Run"].speed = 1.4f;
		animation["RunDr"].speed = 1.4f;
		SoundShag.active = false;
	}

	public void Update()
	{
		FriendWeapon friendWeapon = (FriendWeapon)gameObject.GetComponent("FriendWeapon");
		FriendAttack friendAttack = (FriendAttack)gameObject.GetComponent("FriendAttack");
		// Below 18 the companion stops, and only the downward -1 component of its velocity is
		// kept.
		if (friendAttack.DistanceR < 18)
		{
			rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 0f));
			if (friendWeapon.Weapon == 1 && Create == 0)
			{
				Create = 1;
			}
			if (friendWeapon.Weapon == 2 && Create == 0)
			{
				Create = 2;
			}
		}
		// The waypoint is Gunner 1's; with him gone there is no one to follow.
		if (!Waypoint)
		{
			return;
		}
		DistanceX = (int)(transform.position.x - Waypoint.transform.position.x);
		DistanceZ = (int)(transform.position.z - Waypoint.transform.position.z);
		// The squared distance uses truncated offsets, so it is below 0.2 only when both offsets
		// are 0, that is, within less than one unit on each axis.
		DistanceR = DistanceX * DistanceX + DistanceZ * DistanceZ;
		if (Create == 1)
		{
			animation.Play("Idle");
			Create = 5;
		}
		if (Create == 2)
		{
			animation.Play("IdleDr");
			Create = 5;
		}
		if (friendAttack.DistanceR <= 17f)
		{
			return;
		}
		if (DistanceR < 0.2f)
		{
			SoundShag.active = false;
			if (friendWeapon.Weapon == 1 && Create == 0)
			{
				Create = 1;
			}
			if (friendWeapon.Weapon == 2 && Create == 0)
			{
				Create = 2;
			}
			rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 0f));
			return;
		}
		SoundShag.active = true;
		if (!(Time.time <= Lasttime + 0.2f))
		{
			Instantiate(Tracing, Tracingresp.position, Tracingresp.rotation);
			Lasttime = Time.time;
		}
		if (friendWeapon.Weapon == 1)
		{
			if (Input.GetKey(KeyCode.LeftShift))
			{
				animation.Play("Run");
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 10f));
			}
			else
			{
				animation.Play("MoveF");
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 5f));
			}
			// Resetting Create to 0 lets the next stop request an idle animation again.
			Create = 0;
		}
		if (friendWeapon.Weapon == 2)
		{
			if (Input.GetKey(KeyCode.LeftShift))
			{
				animation.Play("RunDr");
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 10f));
			}
			else
			{
				animation.Play("MoveFDr");
				rigidbody.velocity = transform.TransformDirection(new Vector3(0f, -1f, 5f));
			}
			Create = 0;
		}
		transform.LookAt(Waypoint.transform);
	}
}
