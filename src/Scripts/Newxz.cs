/*
 * FaShe spawns PaoDan at this object's position and rotation, and half a second later Jieshu hides
 * Yrya and end.
 */
using UnityEngine;

public class Newxz : MonoBehaviour
{

    public GameObject PaoDan;
    public GameObject end;

    public GameObject Yrya;

    public void FaShe()
    {
        Instantiate(PaoDan, this.transform.position, this.transform.rotation);
        Invoke("Jieshu", 0.5f);
    }

    void Jieshu()

    {
        Yrya.SetActive(false);
        end.SetActive(false);
    }

}
