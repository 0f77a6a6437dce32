using UnityEngine;

[System.Serializable]
public class Civil : MonoBehaviour
{
    //Объявление переменных
    public int CanSee1 = 0;
    public double LastTime;
    public int DistanceX; //Переменные расчета дистанции между обьектами       
    public int DistanceZ;                                                    
    public int DistanceR;                                                    
    //Префабы                                                                 
    public GameObject ShagiSnow; //Аудио               
    public GameObject Trails; //Создаваемые следы                            
    //Задание начального местоположения объектов                              
    public Transform TrailsRespawn; //Назначение места создания следов                           
    //Переменная определения момента времени                                  
    public double ShagTime;                                                  
    //Переменные обьекта внимания                                             
    public GameObject Gruzovik; // Обьект с которым сталкивается             
    public Transform Target;    // Координаты игрока                          
    public Transform Target1;                                                 

    public void Start()
    {
        //задание начальных параметров обьекта
        animation["MoveCivil"].speed = 1;
        animation["IdleCivil"].speed = 0;
    }

    public void Update()
    {
        Gruzovik = GameObject.FindWithTag("Gruzoviki");
//Расчет дистанции
        DistanceX = (int)(transform.position.x - Gruzovik.transform.position.x);
        DistanceZ = (int)(transform.position.z - Gruzovik.transform.position.z);
        // The distance is in whole units, since the coordinates are truncated first; for example,
        // dx 6 and dz 8 give 10.
        DistanceR = DistanceX*DistanceX + DistanceZ*DistanceZ;
        DistanceR = (int)Mathf.Sqrt(DistanceR);
        // Any civilian within 10 units of the truck wins the evacuation mode.
        if (DistanceR < 10)
        {
            AllPages script = (AllPages)transform.Find("/" + "MainCamera").GetComponent("AllPages");
            script.Victory = 1;
        }
//определение цели
        Target1 = transform.Find("/" + "Gunner 1");
        // Civilians follow Gunner 1's "WayCivil" child, or Gunner 2's when Gunner 1 is missing; if
        // neither exists, there is no one to follow.
        if (!Target1)
        Target1 = transform.Find("/" + "Gunner 2");
        if (!Target1)
        return;
        Target = Target1.Find("WayCivil");
//Расчет дистанции
        DistanceX = (int)(transform.position.x - Target.position.x);
        DistanceZ = (int)(transform.position.z - Target.position.z);
        DistanceR = DistanceX * DistanceX + DistanceZ * DistanceZ;
        DistanceR = (int)Mathf.Sqrt(DistanceR);
        if (DistanceR < 20)
        {
            // DistanceR is an int, so this branch runs only when the rounded distance is 0, which
            // means within 1 unit.
            if (DistanceR < 0.5f)
            {
                ShagiSnow.active = false;
                animation.Play("IdleCivil");
                rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 0));
            }
            else
            {//Двигаемся в цель
                transform.LookAt(Target);
                ShagiSnow.active = true;
                animation.Play("MoveCivil");
                // The Y of -1 keeps the civilian pressed onto the ground while moving at 4.5
                // forward.
                rigidbody.velocity = transform.TransformDirection(new Vector3(0, -1, 4.5f));
                //Таймер создания следов
                if (Time.time > ShagTime + 0.2f)
                {
                    Instantiate(Trails, TrailsRespawn.position, TrailsRespawn.rotation);
                    ShagTime = Time.time;
                }
            }
        }
    }
}
