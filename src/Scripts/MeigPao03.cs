/*
 * Projectile pushed once in Start along its local down direction with force Fire123.ist ×
 * paoSleep; ist 0.5 and paoSleep 1000 give 500. Hitting wai_qiang, shu_qiang or pohuai_qiang
 * destroys it and sets GameManger.isx and isy to 0. Hitting master does nothing.
 */
using UnityEngine;

public class MeigPao03 : MonoBehaviour
{
    public Rigidbody2D rg;
    public float paoSleep = 1000;
    // Start is called before the first frame update
    void Start()
    {
        rg.AddForce(-transform.up * Fire123.ist * paoSleep);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {


        switch (collision.tag)
        {
            case "wai_qiang":

                Destroy(this.gameObject);
                Paoxs();

                break;
            case "shu_qiang":
                Destroy(this.gameObject);
                Paoxs();

                break;
            case "master":

                break;
            case "pohuai_qiang":
                Destroy(this.gameObject);
                Paoxs();
                break;

        }
    }
    void Paoxs()
    {
        GameManger.isx = 0f;
        GameManger.isy = 0f;


    }
}
