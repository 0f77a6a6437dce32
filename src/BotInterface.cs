/*
 * Draws the status panel of the unit in Player: a fixed portrait, the icon of the weapon its
 * FriendWeapon holds, a label, and an animated heart whose colour follows its PlayerHealth. Gui
 * sets the vertical position of the whole panel.
 */
using UnityEngine;

[System.Serializable]
public class BotInterface : MonoBehaviour
{

    public Texture PlayerIcon;
    public Texture AK74;
    public Texture Vinchester;
    public GameObject Player;

    public Texture CardioOk;
    public Texture CardioNorm;
    public Texture CardioDam;
    public int Kadr = 1;
    public double LastTime;

    public Texture Ust; // текстура режима автоматика

    public int Gui = 180;
    
    public void Start ()
    {
    
    }

    public void OnGUI ()
    {
        //анимация состояния здоровья
        CardioOk = Resources.Load("GUI/AnimHealthOk/Cardio" + Kadr) as Texture;
        CardioNorm = Resources.Load("GUI/AnimHealthNorm/Cardio" + Kadr) as Texture;
        CardioDam = Resources.Load("GUI/AnimHealthDam/Cardio" + Kadr) as Texture;
        if (Time.time > LastTime + 0.1)
        {
            Kadr = Kadr + 1;
            LastTime = Time.time;
        }
        if (Kadr == 10)
            Kadr = 1;



        //подключаем скрипт
        PlayerHealth script = (PlayerHealth)Player.GetComponent("PlayerHealth");
        FriendWeapon script2 = (FriendWeapon)Player.GetComponent("FriendWeapon");

        //рисуем обьекты
        GUI.DrawTexture(new Rect(10, Gui, 200, 75), PlayerIcon); // постоянное изображение

        if (script2.Weapon == 1)
            GUI.DrawTexture(new Rect(10, Gui+85, 200, 75), AK74); // изображение оружия 1
        if (script2.Weapon == 2)
            GUI.DrawTexture(new Rect(10, Gui+85, 200, 75), Vinchester); // изображение оружия 2
        // Health over 65 is green, 26 to 65 is yellow, and below 26 is red, e.g. 66, 65 and 25
        // each fall in a different band.
        if (script.Health > 65)
        GUI.DrawTexture(new Rect(175, Gui+25, 28, 20), CardioOk); // зелёный кадр в сердце
        if ((script.Health > 25)&&(script.Health < 66))
        GUI.DrawTexture(new Rect(175, Gui+25, 28, 20), CardioNorm); // желтый кадр в сердце
        if (script.Health < 26)
        GUI.DrawTexture(new Rect(175, Gui+25, 28, 20), CardioDam); // красный кадр
        GUI.TextField(new Rect(130, Gui+7, 70, 20), "the best unit"); // подпись
    }
}
