/*
 * Menu controller for hosting, joining and leaving a LAN game, built on the HUD's manager and a
 * DiscoveryManger. Button handlers call the manager (StartHost, StopClient, StopHost) and then
 * ShowPanels. ShowPanels picks which of no1–no3 is active, using the same connection checks that
 * OnGUI uses to draw its fallback immediate-mode buttons. no1StartFJ starts a host on a random
 * port, then initializes discovery and begins broadcasting so clients can find the room. retu2
 * returns to the first panel, and retu reloads scene index 0.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[System.Obsolete]
public class ButtonManger : NetworkManagerHUD
{
    public GameObject Buma;
    public GameObject no1;
    public GameObject no2;
    public GameObject no3;
    public GameObject no4;

    public GameObject qx;



    public GameObject tc2;
    public DiscoveryManger dism;




    /// <summary>
    /// The first panel is always shown on start, whatever active states the panels were saved with
    /// in the scene.
    /// </summary>
    private void Awake()
    {
        no1.SetActive(true);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(false);
        qx.SetActive(false);

    }

    void ShowPanels()

    {

        // True when there is no client, no connection, or connection id -1. Together with the
        // no-network-activity check below, this separates an idle state from a pending connection
        // attempt.
        bool basicHost = manager.client == null || manager.client.connection == null ||manager.client.connection.connectionId == -1;

        

        //无网络活动时，显示客果端连接信息
        if (!manager.IsClientConnected() && !NetworkServer.active && manager.matchMaker == null)
        {
            if (basicHost)
            {
                no1.SetActive(true);
                no2.SetActive(false);
                no3.SetActive(false);
            }

            else
            {
                // A client exists but is not connected yet, so panel no3 is shown together with
                // qx.
                no1.SetActive(false);
                no2.SetActive(false);
                no3.SetActive(true);
                qx.SetActive(true);

            }


        }

        //在客户端和服务端显示停止
        else
        {
            no2.SetActive(true);
            no1.SetActive(false);
            no3.SetActive(false);
        
        
        }



        // tc2 is switched on while hosting or connected; this method never switches it off.
        if (NetworkServer.active || manager.IsClientConnected())
        {
            tc2.SetActive(true);
        }

    }



    /// <summary>
    /// Immediate-mode fallback, drawn only when showGUI is set. Controls start at the HUD offsets
    /// and move down 54 pixels each.
    /// </summary>
    void OnGUI()

    {
        if (!this.showGUI)
            return;
        int xpos = 10 + offsetX;
        int ypos = 40 + offsetY;

        


        bool basicHost = manager.client == null || manager.client.connection == null ||
                    manager.client.connection.connectionId == -1;

            //无网络活动时，显示客果端连接信息
            if (!manager.IsClientConnected() && !NetworkServer.active && manager.matchMaker == null)
            {
                if (basicHost)
                {
                    
                    if (GUI.Button(new Rect(xpos, ypos, 300, 50), "LAN Host(H)-创建房间"))
                    {
                        // Random.Range with int arguments excludes the upper bound, so the port
                        // falls in 1111–9998. It is set before StartHost so the server listens on
                        // it.
                        manager.networkPort = UnityEngine.Random.Range(1111, 9999);
                        manager.StartHost();
                        
                    }
                    ypos += 54;
                }
                else
                {
                    GUI.Label(new Rect(xpos, ypos, 200, 20), "正在连接到 " + manager.networkAddress + ":" + manager.networkPort + "..");
                    ypos += 54;


                    if (GUI.Button(new Rect(xpos, ypos, 200, 20), "取消连接尝试"))
                    {
                        manager.StopClient();
                    }
                }


            }

            //在客户端和服务端显示停止
            else
            {
            
                
                if (manager.IsClientConnected())
                {
                    GUI.Label(new Rect(xpos, ypos, 300, 50), "在服务器上的客户端ip地址=" + manager.networkAddress + " 端口号=" + manager.networkPort);
                    ypos += 54;
                }
            
            }



            if (NetworkServer.active || manager.IsClientConnected())
            {
                if (GUI.Button(new Rect(xpos, ypos, 300, 50), "停止"))
                {
                    // StopHost stops both the server and the local client, so one button covers
                    // both host and client.
                    manager.StopHost();
                    
                }
            }




        

    }

    //-房间-
    public void no1StartFJ()

    {
        // The port is picked before dism initializes, so a discovery broadcast built from the
        // manager's settings carries the new port.
        manager.networkPort = UnityEngine.Random.Range(1111, 9999);
        manager.StartHost();
        dism.no1_initialize();
        dism.no1_startAsServer();
        ShowPanels();
    }
    public void no3StopLJ()

    {
        // Abandons a pending connection attempt, hides qx and refreshes the panels.
        manager.StopClient();
        qx.SetActive(false);
        ShowPanels();
    }



    //所有
    public void no2StopAll()

    {
        manager.StopHost();
        ShowPanels();
    }
    public void exit1()
    {
        Application.Quit();
    }

    //返回起始场景
    public void retu()
    {
        Destroy(Buma);
       SceneManager.LoadScene(0);
    }

    //游戏操作界面
    public void on4yxz()
    {
        no1.SetActive(false);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(true);




    }

    public void retu2()

    {
        // Leaves the client session and stops discovery, then restores the same panel layout as
        // Awake.
        manager.StopClient();
        dism.StopBroadcast();
        no1.SetActive(true);
        no2.SetActive(false);
        no3.SetActive(false);
        no4.SetActive(false);


    }


}
