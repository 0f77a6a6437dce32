using System;
using UnityEngine;

/// <summary>
/// Once `time` seconds have passed since Start, the object is swapped for ReplaceZombi at the same
/// pose.
/// </summary>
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
		if (!(Time.time <= Lasttime + (float)time))
		{
			object replacement = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)ReplaceZombi, ((Component)this).transform.position, ((Component)this).transform.rotation);
			UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject);
		}
	}
}
