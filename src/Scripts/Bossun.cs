/*
 * Runs a three-step cycle of boss-side reactions, each set off when the shared flag GameManger.isx
 * is 1 while both GameHP totals are above zero. Each trigger shows a preview object, replaces it
 * one second later with a spawned or enabled real object, and enables fire at two seconds. stage
 * moves 1→2→3→1 in the delayed methods, not in Update.
 */
using UnityEngine;

public class Bossun : MonoBehaviour
{
    /// <summary>
    /// Selects which step of the cycle runs next; it is a float but is only set to and compared
    /// with 1, 2 and 3.
    /// </summary>
    private float stage = 1;

    public GameObject YDYH;

    public GameObject YTYX;

    public GameObject YRYA;

    public GameObject YTYX2;

    public GameObject YDYH2;

    public GameObject YRYA2;

    public GameObject Zhp;

    public GameObject fire;



    void Update()

    {
        if (GameHP.isD >0&& GameHP.isZ > 0)
        {
            if (GameManger.isx == 1 && stage == 1)
            {
                YDYH2.SetActive(true);
                Invoke("渐入", 1f);
                Invoke("Jieshu", 2f);
                // The flag is cleared at once because stage only changes one second later;
                // otherwise the next frame would schedule the same Invoke calls again.
                GameManger.isx = 0;

            }
            else if (GameManger.isx == 1 && stage == 2)
            {
                YTYX2.SetActive(true);
                Invoke("jr2", 1f);
                Invoke("Jieshu", 2f);
                GameManger.isx = 0;
            }
            else if (GameManger.isx == 1 && stage == 3)
            {
                YRYA2.SetActive(true);
                Invoke("jr3", 1f);
                Invoke("Jieshu", 2f);
                GameManger.isx = 0;
            }

        }

    }

    void Jieshu()
    {
        fire.SetActive(true);
    }


    void 渐入()

    {
        YDYH2.SetActive(false);
        // Spawns at Zhp's rotation, shifted along x by a random amount in [0, 1.5].
        Instantiate(YDYH, Zhp.transform.position + new Vector3(Random.Range(0f, 1.5f), 0f, 0f), Zhp.transform.rotation);

        stage = 2;

    }
    void jr2()
    {
        YTYX2.SetActive(false);
        Instantiate(YTYX, Zhp.transform.position + new Vector3(Random.Range(0f, 1.5f), 0f, 0f), Zhp.transform.rotation);

        stage = 3;
    }
    void jr3()

    {
        YRYA2.SetActive(false);
        YRYA.SetActive(true);
        stage = 1;

    }

}
