/*
 * Arms a unit with an automatic or a shotgun and fires at the target that FriendAttack on the same
 * object tracks. Each frame, it first shows the model and flashlight of the current weapon. It
 * then picks the weapon from FriendAttack's DistanceR, and within 18 units it fires along the
 * muzzle unless a ray hits a "Player". Both weapons share one shot timer and use no ammunition.
 */
using UnityEngine;

[System.Serializable]
public class FriendWeapon : MonoBehaviour
{
    public int Weapon = 1;//текущее оружие

    //Обьект 1 группы оружия(Автомат)
    public Transform Avtomat;

    //Назначение координат положения задулочных пламен автомата
    public Transform AvtResp1;
    public Transform AvtResp2;
    //Префабы
    public Rigidbody BulletAvt;
    public GameObject FireAvt;

    //Обьект 2 группы оружия(Дробовик)
    public Transform Vinchester;
    //Назначение координат положения задулочных пламен дробовика
    public Transform VinchesterResp;
    //Префабы
    public GameObject FireDr;
    public Rigidbody BulletDr;

    //переменные таймера выстрела
    public double Lasttime;

    //переменные фонарей
    public GameObject Fonar1;
    public GameObject Fonar2;

    //переменные разрешения стрельбы; преграда
    public int CanFire1 = 1;
    public void Start()
    {
        if (Weapon == 1)
        {
            Vinchester.active = false;
            Fonar2.active = false;
        }
        if (Weapon == 2)
        {
            Avtomat.active = false;
            Fonar1.active = false;
        }
    }

    public void Update()
    {
        // Visibility is set from Weapon before the choice below updates it, so a switch shows on
        // the next frame.
        if (Weapon == 1)
        {
            Vinchester.active = false;
            Fonar2.active = false;
            Avtomat.active = true;
            Fonar1.active = true;
        }
        if (Weapon == 2)
        {
            Vinchester.active = true;
            Fonar1.active = false;
            Avtomat.active = false;
            Fonar2.active = true;
        }

        //высчитначем дистанцию до врага и смену текущего оружия
        FriendAttack script = (FriendAttack)gameObject.GetComponent("FriendAttack");
        // A distance of exactly 9 matches neither test and keeps the current weapon.
        if (script.DistanceR < 9)
            Weapon = 2;
        if (script.DistanceR > 9)
            Weapon = 1;
        // 18 matches FriendAttack's range, and with no zombies FriendAttack sets DistanceR to 999,
        // so nothing fires.
        if (script.DistanceR < 18)
        {
            RaycastHit hit;
            Vector3 fwd = AvtResp2.TransformDirection(Vector3.forward * 20);
            // If a "Player" is hit, firing is blocked; anything else, or nothing within 20 units,
            // allows it again.
            if (Physics.Raycast(AvtResp2.position, fwd, out hit, 20))
                if (hit.collider.tag == "Player")
                    CanFire1 = 0;
                else
                    CanFire1 = 1;
            else
                CanFire1 = 1;
            //***Автомат***
            if ((Weapon == 1) && (Time.time > Lasttime + 0.1) && (CanFire1 == 1))
            {
                Rigidbody bullet;
                bullet = (Rigidbody)Instantiate(BulletAvt, AvtResp2.position, AvtResp2.rotation);
                // The bullet moves 15 units per second along this unit's forward axis, not the
                // muzzle's.
                bullet.velocity = transform.TransformDirection(new Vector3(0, 0, 15));

                Instantiate(FireAvt, AvtResp1.position, AvtResp1.rotation);
                Avtomat.audio.Play();
                Lasttime = Time.time;
            }

            //***Винчестер***
            if ((Weapon == 2) && (Time.time > Lasttime + 0.5) && (CanFire1 == 1))
            {
                Rigidbody bullet;
                bullet = (Rigidbody)Instantiate(BulletDr, VinchesterResp.position, VinchesterResp.rotation);
                bullet.velocity = transform.TransformDirection(new Vector3(0, 0, 15));

                Instantiate(FireDr, VinchesterResp.position, VinchesterResp.rotation);
                Vinchester.audio.Play();

                Lasttime = Time.time;
            }
        }
    }
}
