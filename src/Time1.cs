/*
 * Runs a level clock and, once a win or loss is flagged, builds the end screen from digit prefabs.
 * Update ticks a clock stored one digit per field, shows the Mission object for a while after
 * Start, and polls the Victory value of the AllPages component on this object. On the first frame
 * Victory is nonzero, the time, kill count and points are each split into decimal digits. Each
 * digit loads the prefab at VictoryScreen/Chisla/Plane plus that digit and places it at its marker
 * transform. A win adds a timed rank and score; a loss shows rank E.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Time1 : MonoBehaviour
{
	/// <summary>
	/// The clock is kept as separate digits: TSecond and TMinute count 0-9, TSecond10 and TMinute10
	/// count 0-5, and THour has no upper wrap.
	/// </summary>
	public int TMinute;

	public int TSecond;

	public int TMinute10;

	public int TSecond10;

	public int THour;

	/// <summary>
	/// Time of the last clock tick; the next tick fires once more than one second has passed since
	/// it.
	/// </summary>
	public double Lasttime;

	public Transform SecondPos1;

	public Transform SecondPos2;

	public Transform MinutePos1;

	public Transform MinutePos2;

	public Transform HousrPos1;

	public Transform StatPos1;

	public Transform StatPos2;

	public Transform StatPos3;

	public Transform PointPos1;

	public Transform PointPos2;

	public Transform PointPos3;

	public Transform Mission;

	public object Chislo1;

	public object Chislo2;

	public object Chislo3;

	public object Chislo4;

	public object Chislo5;

	public GameObject Chislo6;

	public object Chislo7;

	public object Chislo8;

	public object Chislo9;

	public object Chislo10;

	public object Chislo11;

	public object Chislo12;

	public Transform RangPos;

	/// <summary>
	/// Set to 1 once the end screen is built, so it is not instantiated again on later frames.
	/// </summary>
	public int Com;

	public int Points;

	public int Points1;

	public int Points10;

	public int Points100;

	/// <summary>
	/// Time of Start; the Mission window, the points and the rank bands are all measured from it.
	/// </summary>
	public double Lasttime1;

	public void Start()
	{
		Chislo6.active = false;
		Mission.active = false;
		Lasttime1 = Time.time;
	}

	public void Update()
	{
		// The Mission object is shown from 1 to 10 seconds after Start and is hidden after that.
		if (!(Time.time <= Lasttime1 + 1f) && !(Time.time >= Lasttime1 + 10f))
		{
			Mission.active = true;
		}
		if (!(Time.time <= Lasttime1 + 10f))
		{
			Mission.active = false;
		}
		if (!(Time.time <= Lasttime + 1f))
		{
			// Carries ripple digit by digit; for example, 0:59:59 ticks to 1:00:00 as TSecond,
			// TSecond10, TMinute and TMinute10 all wrap to zero.
			TSecond++;
			if (TSecond == 10)
			{
				TSecond = 0;
				TSecond10++;
				if (TSecond10 == 6)
				{
					TSecond10 = 0;
					TMinute++;
					if (TMinute == 10)
					{
						TMinute10++;
						TMinute = 0;
						if (TMinute10 == 6)
						{
							THour++;
							TMinute10 = 0;
						}
					}
				}
			}
			Lasttime = Time.time;
		}
		AllPages allPages = (AllPages)transform.GetComponent("AllPages");
		if (allPages.Victory != 0 && Com == 0)
		{
			Com = 1;
			Chislo1 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", TSecond));
			Chislo2 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", TSecond10));
			Chislo3 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", TMinute));
			Chislo4 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", TMinute10));
			Chislo5 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", THour));
			Chislo6.active = true;
			Object.Instantiate((Object)Chislo1, SecondPos1.position, SecondPos1.rotation);
			Object.Instantiate((Object)Chislo2, SecondPos2.position, SecondPos2.rotation);
			Object.Instantiate((Object)Chislo3, MinutePos1.position, MinutePos1.rotation);
			Object.Instantiate((Object)Chislo4, MinutePos2.position, MinutePos2.rotation);
			Object.Instantiate((Object)Chislo5, HousrPos1.position, HousrPos1.rotation);
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombi");
			FriendAttack friendAttack = (FriendAttack)player.transform.GetComponent("FriendAttack");
			int kills = zombies.Length;
			int killOnes = 0;
			int killTens = 0;
			int killHundreds = 0;
			// Kills are N1 from the player's FriendAttack minus the objects still tagged Zombi.
			kills = friendAttack.N1 - kills;
			// Splits kills into digits by repeated subtraction. Example: 47 gives hundreds 0 and
			// leaves -53, tens 4 leaves -103, ones 7; 30 gives 0, 3, 0.
			killHundreds = -1;
			while (kills >= 0)
			{
				kills -= 100;
				killHundreds++;
			}
			killTens = -1;
			while (kills >= -100)
			{
				kills -= 10;
				killTens++;
			}
			killOnes = -1;
			while (kills > -111)
			{
				kills--;
				killOnes++;
			}
			if (killHundreds == -1)
			{
				killHundreds = 0;
			}
			if (killTens == -1)
			{
				killTens = 0;
			}
			if (killOnes == -1)
			{
				killOnes = 0;
			}
			// The loops above give no digit of 10; this clamp keeps the display within 0-9.
			// Example: 100 shows 1 0 0, 99 shows 0 9 9.
			if (killOnes == 10)
			{
				killOnes = 9;
			}
			Chislo7 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", killOnes));
			Chislo8 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", killTens));
			Chislo9 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", killHundreds));
			Object.Instantiate((Object)Chislo7, StatPos1.position, StatPos1.rotation);
			Object.Instantiate((Object)Chislo8, StatPos2.position, StatPos2.rotation);
			Object.Instantiate((Object)Chislo9, StatPos3.position, StatPos3.rotation);
			Object rankPrefab = null;
			if (allPages.Victory == 1)
			{
				// Points start at 650 minus the seconds since Start, floored at zero. For example,
				// a win after 200 s gives 450, and the A bonus makes it 700, shown as 7 0 0.
				Points = (int)(650 - Time.time + Lasttime1);
				if (Points < 0)
				{
					Points = 0;
				}
				StatPos1.audio.Play();
				// Rank bands use the time since Start, as the points do. Below 300 gives A (+250),
				// 300-450 B (+175), 450-600 C (+100), from 600 D (+65).
				if (!(Time.time - Lasttime1 >= 300f))
				{
					rankPrefab = Resources.Load("VictoryScreen/Chisla/PlaneA");
					Points += 250;
				}
				if (!(Time.time - Lasttime1 >= 450f) && !(Time.time - Lasttime1 <= 300f))
				{
					rankPrefab = Resources.Load("VictoryScreen/Chisla/PlaneB");
					Points += 175;
				}
				if (!(Time.time - Lasttime1 >= 600f) && !(Time.time - Lasttime1 <= 450f))
				{
					rankPrefab = Resources.Load("VictoryScreen/Chisla/PlaneC");
					Points += 100;
				}
				if (!(Time.time - Lasttime1 < 600f))
				{
					rankPrefab = Resources.Load("VictoryScreen/Chisla/PlaneD");
					Points += 65;
				}
			}
			// Uses the same subtraction split as the kills. If Points is 0, as on a loss with the
			// field unset, the split gives 0 0 0.
			Points100 = -1;
			while (Points >= 0)
			{
				Points -= 100;
				Points100++;
			}
			Points10 = -1;
			while (Points >= -100)
			{
				Points -= 10;
				Points10++;
			}
			Points1 = -1;
			while (Points > -111)
			{
				Points--;
				Points1++;
			}
			if (Points100 == -1)
			{
				Points100 = 0;
			}
			if (Points10 == -1)
			{
				Points10 = 0;
			}
			if (Points1 == -1)
			{
				Points1 = 0;
			}
			if (allPages.Victory == -1)
			{
				StatPos2.audio.Play();
				rankPrefab = Resources.Load("VictoryScreen/Chisla/PlaneE");
			}
			// Any digit outside 0-9, such as a hundreds count of 10 or more, is shown as 0, so the
			// path always ends in a single digit.
			if (Points1 < 0 || Points1 > 9)
			{
				Points1 = 0;
			}
			if (Points10 < 0 || Points10 > 9)
			{
				Points10 = 0;
			}
			if (Points100 < 0 || Points100 > 9)
			{
				Points100 = 0;
			}
			Chislo10 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", Points1));
			Chislo11 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", Points10));
			Chislo12 = Resources.Load(RuntimeServices.op_Addition("VictoryScreen/Chisla/Plane", Points100));
			Object.Instantiate((Object)Chislo10, PointPos1.position, PointPos1.rotation);
			Object.Instantiate((Object)Chislo11, PointPos2.position, PointPos2.rotation);
			Object.Instantiate((Object)Chislo12, PointPos3.position, PointPos3.rotation);
			// rankPrefab is PlaneA to PlaneD on a win and PlaneE on a loss.
			Object.Instantiate(rankPrefab, RangPos.position, RangPos.rotation);
		}
	}
}
