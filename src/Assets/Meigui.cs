/*
 * Each frame turns its right axis toward Dren. When isx is 1 and isy is 0, it spawns one copy each
 * of PDan through PDan5 and then sets isy to 1 and isx to 0. The volley therefore fires once until
 * Pao's Fiy clears isy.
 */
using UnityEngine;

public class Meigui : MonoBehaviour
{
    public GameObject PDan;
    public GameObject PDan2;
    public GameObject PDan3;
    public GameObject PDan4;
    public GameObject PDan5;
    public GameObject Dren;



    // Update is called once per frame
    void Update()
    {
        transform.right = Dren.transform.position - transform.position;

        if (GameManger.isx == 1 && GameManger.isy == 0)
        {
            // Integer Random.Range(0, 4) yields 0 to 3, so each copy lands at a whole-unit offset
            // up to 3 right and 3 up.
            Instantiate(PDan, transform.position + new Vector3(Random.Range(0, 4), Random.Range(0, 4), 0), transform.rotation);
            Instantiate(PDan2, transform.position + new Vector3(Random.Range(0, 4), Random.Range(0, 4), 0), transform.rotation);
            Instantiate(PDan3, transform.position + new Vector3(Random.Range(0, 4), Random.Range(0, 4), 0), transform.rotation);
            Instantiate(PDan4, transform.position + new Vector3(Random.Range(0, 4), Random.Range(0, 4), 0), transform.rotation);
            Instantiate(PDan5, transform.position + new Vector3(Random.Range(0, 4), Random.Range(0, 4), 0), transform.rotation);

            GameManger.isy = 1;
            GameManger.isx = 0;
            
        }
    }
}
