using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIManger : MonoBehaviour
{
    public GameObject ces;
    public GameObject ces2;
    private void Update()
    {

    }
    void Start()
    {





        int addy = 50;
        string[] str = new string[3] { "123", "456", "789" };
        for (int i = 0; i < 3; i++)
        {
            GameObject doc = Instantiate(ces, ces2.GetComponent<RectTransform>(), false);
            doc.GetComponent<RectTransform>().localPosition = new Vector3(0, addy, 0);
            doc.GetComponentInChildren<Text>().text = str[i];
            doc.GetComponent<Button>().onClick.AddListener(() => e(doc.GetComponentInChildren<Text>().text));
            addy += 100;


        }




    }
    internal static void e(string i)
    {
        print(i);
    }

    public void cho() {

        SceneManager.LoadScene(0);
    }



}
