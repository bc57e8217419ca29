/*
 * Keeps one lobby row for the LobbyPlayer lp. The row is created on the first Update, from no2bdxx
 * for the local player or no2ydxx otherwise. It is then moved and relabelled every frame. Rows sit
 * in a column at x=-250.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Obsolete]
public class UIman : MonoBehaviour
{



    public GameObject no2;
    public GameObject no2bdxx;
    public GameObject no2ydxx;
    public LobbyPlayer lp;
    private GameObject row;


    private void Update()




    {
        int worldp = -250;
        if (lp.isLocalPlayer)
        {
            if (!row)
            {
                row = Instantiate(no2bdxx, no2.GetComponent<RectTransform>(), false);
            }
            // Rows are 200 units apart by slot: slot 0 at y=300, slot 1 at 100, slot 2 at -100.
            row.GetComponent<RectTransform>().localPosition = new Vector3(worldp, 300 - 200 * lp.slot, 0);

            string str;
            if (lp.readyToBegin)
            {
                str = "(准备)";
            }
            else
            {
                str = "(没有准备)";
            }

            // The local row's text changes only while no2 is active; remote rows update
            // regardless.
            if (no2.activeSelf)
            {
                row.GetComponentInChildren<Text>().text = str;
            }


        }

        else
        {
            if (!row)
            {
                row = Instantiate(no2ydxx, no2.GetComponent<RectTransform>(), false);
            }
            row.GetComponent<RectTransform>().localPosition = new Vector3(worldp, 300 - 200 * lp.slot, 0);

            string str;
            if (lp.readyToBegin)
            {
                str = "准备好了";
            }
            else
            {
                str = "没有准备";
            }
            // Remote rows are labelled by netId rather than by slot.
            row.GetComponentInChildren<Text>().text = "玩家[" + lp.netId + "]" + str;
        }

    }



}
