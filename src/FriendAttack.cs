using UnityEngine;

[System.Serializable]
public class FriendAttack : MonoBehaviour
{
    //Объявление переменных
    public int CanSee1 = 0;
    public double LastTime;
    //Переменные расчета дистанции между обьектами
    public int DistanceX;
    public int DistanceZ;
    public int DistanceR;
    //Массив координат всех врагов на сцене
    public GameObject[] Targets;
    //Массив дистанции врагов
    public UnityScript.Lang.Array Distance = new UnityScript.Lang.Array();
    //Массив только тех дистанций, когда враг в зоне видимости
    public UnityScript.Lang.Array Distance2 = new UnityScript.Lang.Array();
    //Количество врагов
    public int N = 5;
    //Переменные для перестановки дистанций врагов ближе к установленым числам
    public int i;
    public int i2;
    public int i3;
    public GameObject i4;
    //Количество установленных врагов, которые есть на сцене
    public int N1 = 5;
    public void Start()
    {
        Screen.showCursor = false;
        Targets = GameObject.FindGameObjectsWithTag("Zombi");
        N1 = Targets.Length;
        // Targets[0] needs at least one "Zombi" at start; with none, this line throws.
        Transform Cel = Targets[0].transform;
    }

    public GameObject Update()
    {
        Targets = GameObject.FindGameObjectsWithTag("Zombi");
        N = Targets.Length;
        //проверка на показатель здоровья
        //если зомби удалён, следующего за ним сдвинуть на его место
        for (i = 0; i < N; i++)
        {
            // Destroyed objects are not returned by FindGameObjectsWithTag, so this compaction
            // step rarely runs; when it does, the frame ends early and returns the last slot.
            if (!Targets[i])
            {
                for (i2 = i; i2 < N - 1; i2++)
                {
                    Targets[i2] = Targets[i2 + 1];
                }
                return Targets[N - 1];
            }
        }
        //подсчет дистанции
        for (i = 0; i < N; i++)
        {
            if (Targets[i])
            {
                DistanceX = (int)(transform.position.x - Targets[i].transform.position.x);
                DistanceZ = (int)(transform.position.z - Targets[i].transform.position.z);
                DistanceR = DistanceX * DistanceX + DistanceZ * DistanceZ;
                DistanceR = (int)Mathf.Sqrt(DistanceR);
                // Distance keeps entries from earlier frames past N, because the array is never
                // cleared.
                Distance[i] = DistanceR;
            }
        }
        //сортировка врагов, расстояние до которых меньше установленых чисел
        for (i = 0; i < N; i++)
        {
            // Only zombies closer than 18 units are sorted forward, by swapping both the distances
            // and the targets, so index 0 ends up as the nearest one in range.
            if ((int)Distance[i] < 18)
            {
                for (i2 = 0; i2 < N; i2++)
                {
                    if (((int)Distance[i2] > (int)Distance[i]) && Targets[i])
                    {
                        i3 = (int)Distance[i2];
                        Distance[i2] = Distance[i];
                        Distance[i] = i3;
                        i4 = Targets[i2];
                        Targets[i2] = Targets[i];
                        Targets[i] = i4;
                    }
                }
            }
        }
        // When there are no zombies, 999 makes the target count as out of range, and FriendWeapon
        // stops firing.
        if (N == 0)
            Distance[0] = 999;
        //назначаем основную цель
        DistanceR = (int)Distance[0];
        Transform Cel = N > 0 ? Targets[0].transform : null;

        //определяем что делать с целью
        //если цель в зоне видимости
        if (DistanceR < 18)
        {
            transform.LookAt(Cel);
            // While facing a target the bot stands still, with only a downward push.
            rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 0));

        }
        return null;
    }
}
