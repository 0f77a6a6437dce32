/*
 * Waits time seconds after Start, then replaces this object with a ReplaceZombi copy at the same
 * position and rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombiDead : MonoBehaviour
{
	public GameObject ReplaceZombi;

	public double Lasttime;

	public int time;

	public void Start()
	{
		Lasttime = Time.time;
	}

	public void Update()
	{
		if (!(Time.time <= Lasttime + time))
		{
			Instantiate(ReplaceZombi, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
