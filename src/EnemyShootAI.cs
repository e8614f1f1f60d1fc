using System.Collections;
using UnityEngine;

public class EnemyShootAI : MonoBehaviour
{
    public GameObject bullet; // Префаб снаряда
    public float bulletForce = 20f; // Сила выстрела
    private Transform pirateShip; // Ссылка на пиратский корабль

    public float minShotInterval = 1f; // Минимальный интервал между выстрелами
    public float maxShotInterval = 2.5f; // Максимальный интервал между выстрелами

    public Transform shotPositionLeft; // Левая позиция выстрела
    public Transform shotPositionRight; // Правая позиция выстрела

    void Start()
    {
        // Throws if no object carries this tag at start.
        pirateShip = GameObject.FindGameObjectWithTag("PiratShip").transform;
        StartCoroutine(Shoot()); // Начинаем выстрелы
    }

    IEnumerator Shoot()
    {
        while (true)
        {
            bool isShootingFromRight; // true, если стреляем из правого борта, иначе - из левого
            RaycastHit hit;
            Vector3 shotPosition;

            // Определяем сторону, с которой расположен пиратский корабль
            if (Vector3.Dot(transform.right, pirateShip.position - transform.position) > 0)
            {
                // Если пиратский корабль справа
                isShootingFromRight = true;
                shotPosition = shotPositionRight.position;
            }
            else
            {
                // Если пиратский корабль слева
                isShootingFromRight = false;
                shotPosition = shotPositionLeft.position;
            }

            // Fires only when the first collider hit on that side is the pirate ship, so anything
            // in between blocks the shot. The ray has no length limit.
            if (Physics.Raycast(transform.position, isShootingFromRight ? transform.right : -transform.right, out hit))
            {
                if (hit.collider != null && hit.collider.gameObject.CompareTag("PiratShip"))
                {
                    GameObject newBullet = Instantiate(bullet, shotPosition, Quaternion.identity);
                    Rigidbody rb = newBullet.GetComponent<Rigidbody>();
                    // VelocityChange ignores mass, so the shell leaves at bulletForce units per
                    // second (20 by default).
                    rb.AddForce(isShootingFromRight ? transform.right * bulletForce : -transform.right * bulletForce,
                        ForceMode.VelocityChange);
                }
            }

            // Runs even when no shot was fired, so the side check repeats every 1 to 2.5 s by
            // default.
            float delay = Random.Range(minShotInterval, maxShotInterval); // Случайная задержка
            yield return new WaitForSeconds(delay);
        }
    }
}
