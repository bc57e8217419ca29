/*
 * Pushed in Start with a fixed force of paoSleep along local down, independent of Fire123.ist.
 * Hitting wai_qiang or shu_qiang destroys it and sets GameManger.isx and isy to 0. Hits on master
 * or pohuai_qiang have no effect.
 */
using UnityEngine;

public class PliXiao : MonoBehaviour
{
    public Rigidbody2D rg;
    public float paoSleep = 1000;
    // Start is called before the first frame update
    void Start()
    {
        rg.AddForce(-transform.up * paoSleep);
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

                break;

        }
    }
    void Paoxs()
    {
        GameManger.isx = 0f;
        GameManger.isy = 0f;


    }
}
