/*
 * Draws one player's HUD: the portrait, the current weapon icon and ammo count, a stamina bar, an
 * animated cardiogram chosen by health, and the player label. Start picks the vertical offset Gui
 * and the label from the Player object's name, so two copies can stack for Gunner 1 and Gunner 2.
 * OnGUI reads PlayerHealth, MovePlayer and Fire from Player on each call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WeaponsChange : MonoBehaviour
{
	public Texture PlayerIcon;

	public Texture AK74;

	public Texture Vinchester;

	public Texture RPG7;

	public GameObject Player;

	public Texture CardioOk;

	public Texture CardioNorm;

	public Texture CardioDam;

	public int Kadr = 1;

	public double LastTime;

	public Texture Ust;

	public Font myFont;

	public string Bullets;

	public int Gui = 10;

	public string Player123 = string.Empty;

	public void Start()
	{
		if (Player.name == "Gunner 1")
		{
			Gui = 10;
			Player123 = "Player 1";
		}
		if (Player.name == "Gunner 2")
		{
			Gui = 180;
			Player123 = "Player 2";
		}
	}

	public void OnGUI()
	{
		CardioOk = (Texture)Resources.Load(RuntimeServices.op_Addition("GUI/AnimHealthOk/Cardio", Kadr));
		CardioNorm = (Texture)Resources.Load(RuntimeServices.op_Addition("GUI/AnimHealthNorm/Cardio", Kadr));
		CardioDam = (Texture)Resources.Load(RuntimeServices.op_Addition("GUI/AnimHealthDam/Cardio", Kadr));
		// Kadr steps every 0.1 s and wraps from 10 to 1 after the loads above, so only frames 1-9
		// are ever loaded.
		if (!(Time.time <= LastTime + 0.1f))
		{
			Kadr++;
			LastTime = Time.time;
		}
		if (Kadr == 10)
		{
			Kadr = 1;
		}
		PlayerHealth playerHealth = (PlayerHealth)Player.GetComponent("PlayerHealth");
		MovePlayer movePlayer = (MovePlayer)Player.GetComponent("MovePlayer");
		Fire fire = (Fire)Player.GetComponent("Fire");
		GUI.skin.font = myFont;
		GUI.DrawTexture(new Rect(10f, Gui, 200f, 75f), PlayerIcon);
		if (fire.Weapon == 1)
		{
			GUI.DrawTexture(new Rect(10f, Gui + 85, 200f, 75f), AK74);
			Bullets = RuntimeServices.op_Addition(string.Empty, fire.Bullet762);
		}
		if (fire.Weapon == 2)
		{
			GUI.DrawTexture(new Rect(10f, Gui + 85, 200f, 75f), Vinchester);
			Bullets = RuntimeServices.op_Addition(string.Empty, fire.Bullet12);
		}
		if (fire.Weapon == 3)
		{
			GUI.DrawTexture(new Rect(10f, Gui + 85, 200f, 75f), RPG7);
			Bullets = RuntimeServices.op_Addition(string.Empty, fire.Grenade7);
		}
		// The bar shrinks 5 px per unit of Fatigue; for example, 0 gives a width of 35 and 7 gives
		// 0.
		GUI.DrawTexture(new Rect(165f, Gui + 50.5f, 35 - movePlayer.Fatigue * 5, 9f), Ust);
		if (playerHealth.Health > 65)
		{
			GUI.DrawTexture(new Rect(175f, Gui + 25, 28f, 20f), CardioOk);
		}
		if (playerHealth.Health > 25 && playerHealth.Health < 66)
		{
			GUI.DrawTexture(new Rect(175f, Gui + 25, 28f, 20f), CardioNorm);
		}
		if (playerHealth.Health < 26)
		{
			GUI.DrawTexture(new Rect(175f, Gui + 25, 28f, 20f), CardioDam);
		}
		// The returned text is discarded, so these fields redraw the same string every frame.
		GUI.TextField(new Rect(130f, Gui + 7, 70f, 20f), Player123);
		GUI.TextField(new Rect(150f, Gui + 125, 50f, 20f), Bullets);
	}
}
