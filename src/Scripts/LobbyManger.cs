/*
 * Lobby manager that loads the play scene once all players are ready and keeps the four menu
 * panels in step with the connection. After a client scene change, Rpcyyy shows panel no4. On
 * client disconnect, and from the StopC and Stopc2 buttons, it stops the client, stops discovery
 * broadcasting and returns to panel no1.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Obsolete]
public class LobbyManger : NetworkLobbyManager
{

    public GameObject no1;
    public GameObject no2;
    public GameObject no3;
    public GameObject no4;

    public GameObject canvas;

    public DiscoveryManger discovery;



    public override void OnLobbyServerPlayersReady()
    {


        // Called once every lobby player is ready; moves all connections to playScene.
        ServerChangeScene(playScene);

    }

    public override void OnClientSceneChanged(NetworkConnection conn)
    {
        base.OnClientSceneChanged(conn);
        Rpcyyy();

    }




    public override void OnLobbyServerDisconnect(NetworkConnection conn)
    {
        base.OnLobbyServerDisconnect(conn);



    }

    public override void OnLobbyClientDisconnect(NetworkConnection conn)
    {
        base.OnLobbyClientDisconnect(conn);
        this.StopClient();

         discovery.StopBroadcast();
        no1.SetActive(true);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(false);
    }



    void OnGUI()
    {
        if (!this.showLobbyGUI)
            return;

        // Only the first loaded scene is compared, so the box and button appear only while that
        // scene is the lobby scene.
        Scene scene = SceneManager.GetSceneAt(0);
        if (scene.name != lobbyScene)
            return;

        GUI.Box(new Rect(90, 180, 500, 150), "玩家:");

        if (NetworkClient.active)
        {

            if (GUI.Button(new Rect(100, 300, 120, 20), "添加玩家"))
            {
                TryToAddPlayer();
            }
        }


    }

    public void StopC()

    {
        this.StopClient();

        discovery.StopBroadcast();
        no1.SetActive(true);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(false);

    }
    public void Stopc2()

    {
        this.StopClient();
        discovery.StopBroadcast();
        no1.SetActive(true);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(false);
    }
    public void Addwj()
    {
        this.TryToAddPlayer();
    }



    //房间界面
    public void Rpcyyy()
    {
        no1.SetActive(false);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(true);
    }





}
