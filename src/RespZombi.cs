/*
 * Spawns enemies on two timers. Every 5 seconds it creates ReplaceZombi at its own position. Every
 * 95 seconds it creates ReplaceNemesis and destroys every object tagged ZombiDead.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RespZombi : MonoBehaviour {
	
	public GameObject ReplaceZombi;
	public GameObject ReplaceNemesis;
	public double Lasttime;
	public double LasttimeN;
	public int time;
	public GameObject[] ZombiesDead1;
	public int N;
	
	public virtual void  Start (){
		Lasttime = UnityEngine.Time.time;
		LasttimeN = UnityEngine.Time.time;
	}
	
	public virtual void  Update (){
		// Both timers start in Start and the checks are strictly greater, so the first zombie
		// appears on the first frame past 5 seconds and the first Nemesis on the first frame past
		// 95.
		if (!(UnityEngine.Time.time <= Lasttime + 5)) {
			Instantiate(ReplaceZombi, transform.position, transform.rotation);
			Lasttime = UnityEngine.Time.time;
		}
		if (!(UnityEngine.Time.time <= LasttimeN + 95)) {
			Instantiate(ReplaceNemesis, transform.position, transform.rotation);
			LasttimeN = UnityEngine.Time.time;
			ZombiesDead1 = UnityEngine.GameObject.FindGameObjectsWithTag("ZombiDead");
			N = ZombiesDead1.Length;
			int i = 0;
			for (
			; i < N; i++) {
				UnityEngine.Object.Destroy(ZombiesDead1[i]);
			}
		}
	}
	
	public virtual void  Main (){
	}
}
