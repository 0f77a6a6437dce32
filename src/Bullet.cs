using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
    public int Damage = 0;
    //ссылки на префабы рикошетных пуль и пуль от попадания по зомби
    public GameObject Replacement1;
    public GameObject Replacement2;
    
    public void Start ()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Any object tagged "Zombi" must carry a PlayerHealth component, which takes the bullet's
        // Damage.
        if (collision.transform.tag == "Zombi")//проверяем очутился ли Зомби в объекте столкновения с пулей
        {
            PlayerHealth script = (PlayerHealth)collision.transform.GetComponent("PlayerHealth");
            script.Health = script.Health - Damage;
            Instantiate(Replacement2, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(Replacement1, transform.position, transform.rotation);
        }
		// The bullet is destroyed on its first collision, whatever it hits.
		Destroy(gameObject);
    }
}
