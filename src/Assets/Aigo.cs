/*
 * Drives a wandering object that starts at a fixed spot facing down and moves along its local up
 * each physics step. Every second it picks a new heading at random. It keeps one reusable bullet
 * that fires from tank whenever that bullet is inactive and is hidden 1.5 seconds later, so at
 * most one shot is out at a time.
 */
using UnityEngine;

public class Aigo : MonoBehaviour
{
    public GameObject tank;
    public GameObject zd;
    private GameObject bullet;

    private float speed = 2f;

    private int direction = 2;

    private int roll;

    // Start is called before the first frame update
    void Start()
    {
        yd(direction);

        gameObject.transform.position = new Vector2(-0.5f, 3.8f);

        bullet = Instantiate(zd, tank.transform.position, tank.transform.rotation);
        bullet.SetActive(false);

        Invoke("ydd", 1f);
    }

    private void FixedUpdate()
    {

        fs();

        // Translating in Self space follows the heading last set by yd.
        gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);
    }

    //改变方向
    private void yd(int x)
    {
        switch (x)
        {
            case 1:
                gameObject.transform.up = Vector2.up;
                break;
            case 2:
                gameObject.transform.up = -Vector2.up;
                break;
            case 3:
                gameObject.transform.up = -Vector2.right;
                break;
            case 4:
                gameObject.transform.up = Vector2.right;
                break;

        }
    }

    private void fs()
    {
        if (bullet.activeSelf == false)
        {
            bullet.SetActive(true);
            bullet.transform.position = tank.transform.position;
            bullet.transform.rotation = this.tank.transform.rotation;
            bullet.GetComponent<Rigidbody2D>().velocity = bullet.transform.up * 5;

            Invoke("des", 1.5f);
        }
    }

    public void des()
    {
        bullet.SetActive(false);
    }
    //摧毁


    public void ydd()
    {
        // Integer Range(1, 21) excludes 21, giving 1 to 20: 1-3 faces up (15%), 4-7 down (20%),
        // 8-13 left (30%) and 14-20 right (35%).
        roll = UnityEngine.Random.Range(1, 21);

        if (roll <= 3)
        {
            direction = 1;
        }
        else if (roll > 3 && roll <= 7)
        {
            direction = 2;
        }
        else if (roll > 7 && roll <= 13)
        {
            direction = 3;
        }
        else
        {
            direction = 4;
        }
        yd(direction);
        // Rescheduling itself makes the heading change repeat every second.
        Invoke("ydd", 1f);
    }
}
