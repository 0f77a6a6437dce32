using UnityEngine;

[System.Serializable]
public class Fire : MonoBehaviour
{
    //Префабы
    public GameObject Avtomat;//Главный обьект модели автомата
    public GameObject AvtomatFonar;//Фонарь на автомате
    public GameObject AvtomatLight;//Свет
    //Префабы
    public GameObject Vinchester;//Главный обьект модели Винчестера
    public GameObject VinchesterFonar;//Фонарь на Винчестере
    public GameObject VinchesterLight;//Свет
    //Префабы
    public GameObject RPG7;//Главный обьект модели РПГ
    //Задание начального местоположения объектов
    public Transform BulletRespawnAvt;//Задание координат возрождения вспышки выстрела автомата
    public Transform BulletRespawnDr;//Задание координат возрождения вспышки выстрела Винчестера
    public Transform BulletRespawnRpg;//Задание координат возрождения вспышки выстрела РПГ
    public Transform BulletRespawnRpg7;//Задание координат происхождения ракеты РПГ
    public Transform BulletRespawnAvt1;//Задание координат возрождения пули изавтомата
    //Префаб
    public Rigidbody Gilza;
    //Задание местоположения
    public Transform GilzaRespAvt;
    public Transform GilzaRespDr;
    //Префабы
    public Rigidbody BulletAvt;//Пуля из автомата
    public Rigidbody Grenade;//Ракета в РПГ
    public Rigidbody BulletVinchester;//Пуля в Дробовик
    //Префабы
    public GameObject FireAvt;//Вспышка автомата
    public GameObject FireDr;//Вспышка Дробовика
    public GameObject FireRPG;//Вспышка РПГ
    //Объявление переменных
    public double LastTime;//Последний выстрел Автомата
    public double LastTime1;//Последний выстрел Винчестера
    public double LastTime2;//Последний выстрел РПГ
    public int Weapon = 1;//Текущее оружение
    public int Bullet762 = 150;//патроны Автомата 7,62мм
    public int Bullet12 = 30;//патроны Винчестера 12 калибр
    public int Grenade7 = 5;//запас гранат

    public void Start()
    {
        // Hides every weapon model except the starting one.
        ShowHide();//Показать-Спрятать оружие
    }
    // Update is called once per frame
    public void Update()
    {
//***Выбор Оружия ***

//***Игрок 1***
        if (Input.GetKeyDown("q")&&transform.name == "Gunner 1")
        {
            Weapon = Weapon + 1;
            // The weapon cycles 1, 2, 3, then back to 1.
            if (Weapon == 4)
                Weapon = 1;
            ShowHide();
        }
//***Игрок 2***
        if (Input.GetKeyDown("right ctrl")&&transform.name == "Gunner 2")
        {
            Weapon = Weapon + 1;
            if (Weapon == 4)
                Weapon = 1;
            ShowHide();
        }

//***Выстрел ***

//***Игрок 1***
        if ((Input.GetKey("e")&&transform.name == "Gunner 1")
//***Игрок 2***
            || (Input.GetKey("left ctrl")&&transform.name == "Gunner 2"))
        {
            //***Автомат ***
            if ((Time.time > LastTime + 0.1)&&(Weapon == 1)&&(Bullet762>0))
            {
                Avtomat.audio.Play();

                //Выстрел
                Rigidbody bullet;
                bullet = (Rigidbody)Instantiate(BulletAvt, BulletRespawnAvt1.position, BulletRespawnAvt1.rotation);
                Rigidbody bulletShell;
                bulletShell = (Rigidbody)Instantiate(Gilza, GilzaRespAvt.position, GilzaRespAvt.rotation);
                //Префабы вспышки
                Instantiate(FireAvt, BulletRespawnAvt.position, BulletRespawnAvt.rotation);
                //Задание скорости полета гильз и пуль
                bullet.velocity = transform.TransformDirection(new Vector3(0, 0, 15));
                bulletShell.velocity = transform.TransformDirection(new Vector3(1, 0, 0));
                //Вычетание патрона
                Bullet762 = Bullet762 - 1;
                //Таймер выстрела
                LastTime = Time.time;
            }
            //***Винчестер***
            if ((Time.time > LastTime1 + 0.5) && (Weapon == 2) && (Bullet12 > 0))
            {
                Vinchester.audio.Play();

                //Выстрел
                Rigidbody bullet;
                bullet = (Rigidbody)Instantiate(BulletVinchester, BulletRespawnDr.position, BulletRespawnDr.rotation);
                Rigidbody bulletShell;
                bulletShell = (Rigidbody)Instantiate(Gilza, GilzaRespDr.position, GilzaRespDr.rotation);
                //Префабы вспышки
                Instantiate(FireDr, BulletRespawnDr.position, BulletRespawnDr.rotation);
                //Задание скорости полета гильз и пуль
                bullet.velocity = transform.TransformDirection(new Vector3(0, 0, 15));
                bulletShell.velocity = transform.TransformDirection(new Vector3(1, 0, 0));

                //Вычетание патрона
                Bullet12 = Bullet12 - 1;

                //Таймер выстрела
                LastTime1 = Time.time;
            }

            //***Ракетница РПГ***
            if ((Time.time > LastTime2 + 1)&&(Weapon == 3)&&(Grenade7 > 0))
            {
                RPG7.audio.Play();
                //Префабы вспышки
                Instantiate(FireRPG, BulletRespawnRpg.position, BulletRespawnRpg.rotation);
                //Выстрел
                Rigidbody bullet;
                bullet = (Rigidbody)Instantiate(Grenade, BulletRespawnRpg7.position, BulletRespawnRpg7.rotation);
                //Задание скорости полета гильз и пуль
                bullet.velocity = transform.TransformDirection(new Vector3(0, 0, 15));
                //Вычетание патрона
                Grenade7 = Grenade7 - 1;
                //Таймер выстрела
                LastTime2 = Time.time;
            }
        }
    }
    public void ShowHide()
    {
        //***Функция показа ружей***

        //Автомат
        if (Weapon == 1)
        {
            Avtomat.active = true;
            AvtomatFonar.active = true;
            AvtomatLight.active = true;
            Vinchester.active = false;
            VinchesterFonar.active = false;
            VinchesterLight.active = false;
            RPG7.active = false;

        }
        //Винчестер
        if (Weapon == 2)
        {
            Avtomat.active = false;
            AvtomatFonar.active = false;
            AvtomatLight.active = false;
            Vinchester.active = true;
            VinchesterFonar.active = true;
            VinchesterLight.active = true;
            RPG7.active = false;
        }
        //РПГ
        if (Weapon == 3)
        {
            Avtomat.active = false;
            AvtomatFonar.active = false;
            AvtomatLight.active = false;
            Vinchester.active = false;
            VinchesterFonar.active = false;
            VinchesterLight.active = false;
            RPG7.active = true;
        }
    }
}
