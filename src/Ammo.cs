/*
 * A spinning pickup that tops up the ammunition or health of a player who walks into it. On
 * contact with "Gunner 1" or "Gunner 2", it raises the matching Fire counter up to a cap or sets
 * PlayerHealth to 100. It then changes TypeOfAmmo to a "found" code and notes the time. OnGUI
 * shows the message for that code and destroys the pickup one second later. If the player was
 * already full, the pickup stays and OnGUI shows a notice for one second instead.
 */
using UnityEngine;

[System.Serializable]
public class Ammo : MonoBehaviour
{
    //***Типы аммо***
    public int TypeOfAmmo = 1; // 1 - 7.62 патроны; 2 - 12 -калиберные патроны; 3 - гранаты для РПГ; 4 - найден ящик c 7,62;
    //5 - найден ящик с 12-калиберными патронами; 6 - найден ящик с гранатами для РПГ; 7 - аптечка; 8 - найдена аптечка
    public int Full = 0; // полный запас
    
    public int rotate = 0;

    public MeshRenderer MeshRender;

    public void Start ()
    {
        MeshRender = (MeshRenderer)GetComponent(typeof(MeshRenderer));
    }

    public void Update ()
    {
        //анимация вращения
        if (rotate == 360)
            rotate = 0;
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotate, 0);
        rotate += 3;
    }

    public double LastTime;
    public double LastTime2;
    public Transform GunnerDop;

    public void OnTriggerEnter(Collider other)
    {
        if ((other.transform.name == "Gunner 1") || (other.transform.name == "Gunner 2")) // подбор патронов доступен только для игроков
        {
            //подключаем скрипт к игроку
            Fire script = (Fire)other.transform.GetComponent("Fire");
            PlayerHealth script2 = (PlayerHealth)other.transform.GetComponent("PlayerHealth");
            //***Ящик с патронами 7.62***
            if (TypeOfAmmo == 1)
                if (script.Bullet762 < 270)
                {
                    script.Bullet762 = script.Bullet762 + 30;
                    if (script.Bullet762 > 270)
                        script.Bullet762 = 270;
                    // Hiding the mesh and switching to code 4, which none of the later checks
                    // match, make one contact take a single box. LastTime starts the one-second
                    // countdown to removal in OnGUI.
                    MeshRender.enabled = false;
                    TypeOfAmmo = 4; // теперь метод распознает, что ящик был подобрал
                    LastTime = Time.time;
                    audio.Play();
                }
                else
                {
                    audio.Play();
                    Full = 1;
                    LastTime2 = Time.time;
                }
            //***Ящик с патронами 12 калибр***
            if (TypeOfAmmo == 2)
                if (script.Bullet12 < 30)
                {
                    // Same scheme with 12 per box and a cap of 30, e.g. 25 becomes 37 and then 30.
                    script.Bullet12 = script.Bullet12 + 12;
                    if (script.Bullet12 > 30)
                        script.Bullet12 = 30;
                    MeshRender.enabled = false;
                    TypeOfAmmo = 5;
                    LastTime = Time.time;
                    audio.Play();
                }
                else
                {
                    audio.Play();
                    Full = 1;
                    LastTime2 = Time.time;
                }
            //***Ящик с гранатами для РПГ***
            if (TypeOfAmmo == 3)
                if (script.Grenade7 < 3)
                {
                    // Any count below 3 ends at exactly 3, e.g. 1 + 3 = 4 is clamped to 3. Fire
                    // starts with 5, which already counts as full.
                    script.Grenade7 = script.Grenade7 + 3;
                    if (script.Grenade7 > 3)
                        script.Grenade7 = 3;
                    MeshRender.enabled = false;
                    TypeOfAmmo = 6;
                    LastTime = Time.time;
                    audio.Play();
                }
                else
                {
                    audio.Play();
                    Full = 1;
                    LastTime2 = Time.time;
                }
            //***Аптечка***
            if (TypeOfAmmo == 7)
                if (script2.Health < 100)
                {
                    // Health is set straight to 100, not raised by an amount, so any value below
                    // 100 gives the same result.
                    script2.Health = 100;
                    TypeOfAmmo = 8;
                    LastTime = Time.time;
                    audio.Play();
                }
                else
                {
                    audio.Play();
                    Full = 1;
                    LastTime2 = Time.time;
                }
        }
    }
    public void OnGUI()
    {
        //вывод сообщений на экран
        if (TypeOfAmmo == 4)
        GUI.TextField(new Rect(10, 347, 200, 22), " Found ammo for the gun"); 
        if (TypeOfAmmo == 5)
        GUI.TextField(new Rect(10, 347, 200, 22), " Found ammo for the shotgun"); 
        if (TypeOfAmmo == 6)
        GUI.TextField(new Rect(10, 347, 200, 22), " Found ammo for the RPG");
        if (TypeOfAmmo == 8)
            GUI.TextField(new Rect(10, 347, 200, 22), " Found the first aid kit");
        //если подобран ящик с патронами
        if ((TypeOfAmmo != 7)&&(TypeOfAmmo > 3))
        if (Time.time > LastTime + 1)
        Destroy(gameObject);
        //если достигнут полный запас патронов
        if ((Full == 1)&&(Time.time < LastTime2 + 1))
        {
            if (TypeOfAmmo < 4)
                GUI.TextField(new Rect(10, 347, 200, 22), "Full ammo");
            if (TypeOfAmmo == 7)
                GUI.TextField(new Rect(10, 347, 200, 22), "You are healthy");
        }
        else
            Full = 0;
    }
}
