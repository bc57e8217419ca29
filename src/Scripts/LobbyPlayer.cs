/*
 * Per-player lobby entry that builds its own UI row under the object named no2-玩家房间大厅 and keeps
 * the row's text in step with readiness. CreateRow runs once in Start. The local player gets a row
 * with ready and cancel buttons wired to Zhunb and Stop_zhunbei; other players get a plain status
 * row. FixedUpdate then rewrites the remote rows' text from readyToBegin on every physics step.
 * Rows are placed by slot. The object survives scene loads, and OnClientExitLobby destroys its
 * row.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Obsolete]
public class LobbyPlayer : NetworkLobbyPlayer
{
    GameObject no2;
    public GameObject no2bdxx;
    public GameObject no2zb;
    public GameObject no2qxzb;
    public GameObject no2ydxx;
    private GameObject row;
    private string str;




    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        // Found by exact name. If no such object exists, no2 is null and CreateRow throws at
        // GetComponent.
        no2 = GameObject.Find("no2-玩家房间大厅");
        CreateRow();

    }

    public override void OnClientExitLobby()
    {
        base.OnClientExitLobby();
        if (row)
        {
            Destroy(row);
        }

    }

    private void FixedUpdate()
    {

        // Only remote rows are refreshed here; the local row's text is set by its button handlers.
        if (!isLocalPlayer)
        {

            if (readyToBegin)
            {
                str = "(准备了)";
            }
            else
            {
                str = "(没有准备)";
            }

            if (row)
            {
                row.GetComponentInChildren<Text>().text = "玩家["+slot+"]" + str;
            }
            



        }


    }



    void CreateRow()


    {
        int worldp = 0;

            if (isLocalPlayer)
            {

                row = Instantiate(no2bdxx, no2.GetComponent<RectTransform>(), false);
                // Rows stack 100 units apart by slot: slot 0 at y=150, slot 1 at 50, slot 2 at
                // -50.
                row.GetComponent<RectTransform>().localPosition = new Vector3(worldp, 150 - 100 * slot, 0);
                GameObject zb = Instantiate(no2zb, row.GetComponent<RectTransform>(), false);
                zb.GetComponent<Button>().onClick.AddListener(() => {
                    // Sends the ready message, then sets the text at once instead of waiting for
                    // readyToBegin to change. The local row shows only the status, with no player
                    // label.
                    Zhunb();


                    str = "(准备了)";
                    row.GetComponentInChildren<Text>().text = str;

                });

                GameObject qxzb = Instantiate(no2qxzb, row.GetComponent<RectTransform>(), false);
                qxzb.GetComponent<Button>().onClick.AddListener(() => {
                    Stop_zhunbei();
                    str = "(没有准备)";
                    row.GetComponentInChildren<Text>().text = str;

                });

            }

            else
            {
                row = Instantiate(no2ydxx, no2.GetComponent<RectTransform>(), false);
                row.GetComponent<RectTransform>().localPosition = new Vector3(worldp, 150 - 100 * slot, 0);

                // This is only the initial text; the FixedUpdate refresh soon replaces it with the
                // parenthesized form.
                if (readyToBegin)
                {
                    str = "准备了";
                }
                else
                {
                    str = "没有准备";
                }


                row.GetComponentInChildren<Text>().text = "玩家[" + slot + "]" + str;









            }
    }






    void OnGUI()
    {

        // This player's own flag comes first. When the singleton is a NetworkLobbyManager, its
        // showLobbyGUI flag and the lobby-scene check must also pass.
        if (!this.ShowLobbyGUI)
            return;

        var manager = NetworkManager.singleton as NetworkLobbyManager;
        if (manager)
        {
            if (!manager.showLobbyGUI)
                return;

            Scene scene = SceneManager.GetSceneAt(0);
            if (scene.name != manager.lobbyScene)
                return;
        }

        // Each slot gets its own 100-pixel column: slot 0 at x=100, slot 1 at x=200.
        Rect pos = new Rect(100 + slot * 100, 200, 90, 20);



        if (isLocalPlayer)
        {
            string youAreText = "(准备)";
            if (readyToBegin)
            {
                youAreText = "(准备)";
            }
            else
            {
                youAreText = "(没有准备)";
            }

            GUI.Label(pos, youAreText);

            if (readyToBegin)
            {
                pos.y += 25;
                if (GUI.Button(pos, "停止"))
                {
                    SendNotReadyToBeginMessage();

                }

            }
            else
            {
                pos.y += 25;
                if (GUI.Button(pos, "开始"))
                {
                    SendReadyToBeginMessage();


                }

                pos.y += 25;
                if (GUI.Button(pos, "删除"))
                {
                    // Removes this player by its controller id; this is offered only while not
                    // ready.
                    ClientScene.RemovePlayer(GetComponent<NetworkIdentity>().playerControllerId);

                }
            }
        }
        else
        {
            GUI.Label(pos, "玩家 [" + netId + "]");
            pos.y += 25;

            GUI.Label(pos, "准备状态 [" + readyToBegin + "]");
            pos.y += 25;


        }
    }
    public void Zhunb()

    {
        SendReadyToBeginMessage();

    }
    public void Stop_zhunbei()

    {
        // Sends not-ready only when currently ready, so a repeated cancel sends nothing.
        if (readyToBegin)
        {
            SendNotReadyToBeginMessage();
        }

    }






}
