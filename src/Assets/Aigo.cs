using UnityEngine;

public class Aigo : MonoBehaviour
{
    public GameObject tank;
    public GameObject zd;
    private GameObject bullet;

    private float speed = 2f;

    private int y = 2;

    private int y2;

    // Start is called before the first frame update
    void Start()
    {
        yd(y);

        gameObject.transform.position = new Vector2(-0.5f, 3.8f);

        bullet = Instantiate(zd, tank.transform.position, tank.transform.rotation);
        bullet.SetActive(false);

        Invoke("ydd", 1f);
    }

    private void FixedUpdate()
    {

        fs();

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
        y2 = UnityEngine.Random.Range(1, 21);

        if (y2 <= 3)
        {
            y = 1;
        }
        else if (y2 > 3 && y2 <= 7)
        {
            y = 2;
        }
        else if (y2 > 7 && y2 <= 13)
        {
            y = 3;
        }
        else
        {
            y = 4;
        }
        yd(y);
        Invoke("ydd", 1f);
    }
}
