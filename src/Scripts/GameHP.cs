/*
 * Holds the shared HP counters isD and isZ, set to 100 in Start. It enables endZ03 when isD is
 * exactly 0, or endD03 when isZ is exactly 0. Start also spawns 100 copies each of Dhps and Zhps
 * at the Dhp and Zhp positions.
 */
using UnityEngine;

public class GameHP : MonoBehaviour
{
    public GameObject Dhp;
    public GameObject Zhp;
    public GameObject Dhps;

    public GameObject Zhps;
    public static int isD = 100;
    public static int isZ = 100;
    public GameObject endZ03;
    public GameObject endD03;
    void Start()
    {
        for (int i = 0; i < 100; i++)
        {
            isD = 100;
            isZ = 100;
            Instantiate(Dhps, Dhp.transform.position, Dhp.transform.rotation);
            Instantiate(Zhps, Zhp.transform.position, Zhp.transform.rotation);

        }
    }

    private void Update()
    {
        if (isD == 0)
        {
            endZ03.SetActive(true);
        }
        else if (isZ == 0)
        {
            endD03.SetActive(true);
        }
    }
}
