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
        // Random.Range with ints excludes the maximum, so any truck can be chosen. Every copy of
        // this script runs Start, and each one destroys the trucks it did not pick.
        for (int i = 0; i < Kolich; i++)
        {
            //удаление ненужных обьектов
            if (i != Salon)
            Destroy(ActiveTruck[i]);
        }
	}

	public void Update ()
	{
	}
}
