/*
 * Start builds three buttons from ces under ces2, labelled 123, 456 and 789 and stacked upward 100
 * units apart from y=50; clicking one prints its label. cho reloads scene index 0.
 */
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
            GameObject item = Instantiate(ces, ces2.GetComponent<RectTransform>(), false);
            item.GetComponent<RectTransform>().localPosition = new Vector3(0, addy, 0);
            item.GetComponentInChildren<Text>().text = str[i];
            // item is declared inside the loop, so each listener captures its own button.
            item.GetComponent<Button>().onClick.AddListener(() => PrintItem(item.GetComponentInChildren<Text>().text));
            addy += 100;


        }




    }
    internal static void PrintItem(string text)
    {
        print(text);
    }

    public void cho() {

        SceneManager.LoadScene(0);
    }



}
