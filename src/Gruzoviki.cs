using UnityEngine;

[System.Serializable]
public class Gruzoviki : MonoBehaviour
{	
	public void Start ()
	{
        //обьявление переменных скрипта
        GameObject[] ActiveTruck = GameObject.FindGameObjectsWithTag("Gruzoviki");

        //узнать количество обьектов в массиве
        int Kolich = ActiveTruck.Length;

        //Выбор обьекта
        int Salon = Random.Range(0, Kolich);
        // Random.Range with ints excludes the maximum, so any truck can be chosen. The trucks it
        // did not pick lose their tag at once, so another copy of this script finds only the one
        // that stays.
        for (int i = 0; i < Kolich; i++)
        {
            //удаление ненужных обьектов
            if (i != Salon)
            {
                ActiveTruck[i].tag = "Untagged";
                Destroy(ActiveTruck[i]);
            }
        }
	}

	public void Update ()
	{
	}
}
