/*
 * LAN room discovery on NetworkDiscovery: a host broadcasts, a client listens, and the rooms found
 * are listed as buttons under the no3 panel. abcd first destroys every object tagged Fjdz through
 * Desces3. It then builds rows from broadcastsReceived, each labelled "host,port". Clicking a row
 * hands that label to JoinRoom, which splits it again and starts a client through
 * NetworkManager.singleton. The public no1_, xz_ and no3_ methods are button entry points that
 * sequence Initialize, StartAsServer/StartAsClient and StopBroadcast. OnGUI offers an
 * immediate-mode alternative when showGUI is set.
 */
using UnityEngine;
using UnityEngine.Networking.NetworkSystem;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;

[System.Obsolete]
public class DiscoveryManger : NetworkDiscovery
{

    public GameObject tz3;
    public GameObject no3;
    public GameObject no2;
    public GameObject fangj;
    private GameObject row;


    /// <summary>
    /// Reads the bytes as UTF-16 chars, two bytes per char, so 6 bytes become 3 chars. It expects
    /// an even byte count.
    /// </summary>
    static string BytesToString(byte[] bytes)
    {
        char[] chars = new char[bytes.Length / sizeof(char)];
        System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }

    public void abcd()
    {
        // Rows from an earlier call are removed first, so repeated calls do not stack duplicates.
        Desces3();

        if (running && broadcastsReceived != null)
        {
            // Rows go downward 100 units apart from y=50: 50, -50, -150, -250.
            int add = 50;
            int cs = 0;
            foreach (var host in broadcastsReceived.Keys)
            {


                // The data must have at least three ':'-separated fields; field 2 is shown as the
                // port.
                string[] split = BytesToString(broadcastsReceived[host].broadcastData).Split(':');

                row = Instantiate(fangj, no3.GetComponent<RectTransform>(), false);
                row.GetComponent<RectTransform>().localPosition = new Vector3(0, add, 0);
                row.GetComponentInChildren<Text>().text = host + "," + split[2];
                // Copying row into a loop-local gives each listener its own row. The row field
                // itself is overwritten on the next iteration.
                GameObject item = row;
                row.GetComponent<Button>().onClick.AddListener(() => JoinRoom(item.GetComponentInChildren<Text>().text));
                add -= 100;
                cs++;
                // At most four rooms are listed; any further entries are dropped.
                if (cs >= 4)
                {
                    break;
                }


            }

        }

    }
    private void JoinRoom(string hostAndPort)
    {
        // parts[0] is the address and parts[1] the port, matching the label format built in abcd.
        // A port that is not an integer makes Convert.ToInt32 throw.
        string[] parts = hostAndPort.Split(',');
        

        // A client is started only when none exists yet, so extra clicks while connecting do
        // nothing.
        if (NetworkManager.singleton != null && NetworkManager.singleton.client == null)
        {
            no3.SetActive(false);
            no2.SetActive(true);
            NetworkManager.singleton.networkAddress = parts[0];
            NetworkManager.singleton.networkPort = System.Convert.ToInt32(parts[1]);
            NetworkManager.singleton.StartClient();

        
        
        }
    }






    void OnGUI()
    {

       

        if (!showGUI)
        {
            return;
        }




        int xpos = 10 + offsetX;
        int ypos = 40 + offsetY;

        string action = "";

        // If both flags are set, the client label wins because it is assigned second.
        if (isServer) action = " (服务器)";
        if (isClient) action = " (客户端)";

        GUI.Label(new Rect(xpos, ypos, 300, 50), "initialized" + action);
        ypos += 54;

        if (running)
        {
            if (GUI.Button(new Rect(xpos, ypos, 300, 50), "停止"))
            {
                StopBroadcast();
            }
            ypos += 54;
            if (broadcastsReceived != null)
            {
                foreach (var host in broadcastsReceived.Keys)
                {
                    NetworkBroadcastResult bcData = broadcastsReceived[host];
                    if (GUI.Button(new Rect(xpos, ypos + 20, 300, 50), "进入该房间" + host) && useNetworkManager)
                    {

                        string[] split = BytesToString(bcData.broadcastData).Split(':');

                        // Joins only data of the form NetworkManager:…:port, and connects to the
                        // sender's address (host), not to the address inside the data.
                        if (split.Length == 3 && split[0] == "NetworkManager" && NetworkManager.singleton != null && NetworkManager.singleton.client == null)
                        {

                            NetworkManager.singleton.networkAddress = host;
                            NetworkManager.singleton.networkPort = System.Convert.ToInt32(split[2]);
                            NetworkManager.singleton.StartClient();
                        }




                    }
                    ypos += 54;


                }



            }
        }
        else
        {
            if (GUI.Button(new Rect(xpos, ypos, 300, 50), "开始广播房间信息"))
            {
                Initialize();
                StartAsServer();

            }
            ypos += 54;
            if (GUI.Button(new Rect(xpos, ypos, 300, 50), "接收广播信息"))
            {
                Initialize();
                StartAsClient();



            }
        }
    }

    public void no1_initialize()

    {
        Initialize();
    }
    public void no1_startAsServer()
    {

        // Stops a second click from starting another broadcast while one is already running.
        if (!running)
        {

            StartAsServer();

        }

    }

    public void xz_startAsClient()

    {
        no3.SetActive(true);
        Initialize();
        if (!running)
        {
            StartAsClient();


        }
        // Lists only what broadcastsReceived holds right after listening starts; the list is not
        // rebuilt here as more broadcasts arrive.
        abcd();

    }
    public void no3_stopBroadcast()

    {
        StopBroadcast();
        Desces3();
        no3.SetActive(false);


    }




    //销毁文本
    public void Desces3()
    {
        if (GameObject.FindGameObjectsWithTag("Fjdz") != null)
        {
            foreach (GameObject monster in GameObject.FindGameObjectsWithTag("Fjdz"))
            {
                if (monster == null)
                {
                    break;
                }

                Destroy(monster);

            }

        }
    }
}
