// A plain stand-in for Unity's old networking (UNet), all in this one process, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine.Networking.NetworkSystem
{
    public class EmptyMessage
    {
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Both attributes only mark members here, so no field is synchronised and no command is
    /// routed; in UNet the weaver generates that code. Commands reach behaviours only through
    /// NetworkLobbyManager.Command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    public class NetworkConnection
    {
        public int connectionId;
        public bool isConnected;
    }

    public class NetworkIdentity : Component
    {
        public short playerControllerId;
    }

    public struct NetworkBroadcastResult
    {
        public byte[] broadcastData;
    }

    public static class NetworkServer
    {
        public static bool active;
        static uint count;

        internal static uint NextId()
        {
            return ++count;
        }

        /// <summary>
        /// This only gives every NetworkBehaviour on the object the same new netId and returns
        /// true. UNet's Spawn returns nothing and also creates the object on connected clients.
        /// </summary>
        public static bool Spawn(GameObject obj)
        {
            uint id = NextId();
            foreach (var b in obj.components.OfType<NetworkBehaviour>())
            {
                b.netId = id;
            }
            return true;
        }
    }

    public class NetworkClient
    {
        public static bool active;
        public NetworkConnection connection;
    }

    public static class ClientScene
    {
        public static bool RemovePlayer(short playerControllerId)
        {
            var lobby = (NetworkLobbyManager)NetworkManager.singleton;
            Engine.Later(() => lobby.Drop(p => p.isLocalPlayer && p.GetComponent<NetworkIdentity>().playerControllerId == playerControllerId));
            return true;
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer;
        public uint netId;
        public NetworkConnection connectionToClient;
        public bool isServer => NetworkServer.active;
        public bool isClient => NetworkClient.active;

        public virtual void OnStartLocalPlayer()
        {
        }
    }

    public class NetworkLobbyPlayer : NetworkBehaviour
    {
        public byte slot;
        public bool readyToBegin;
        public bool ShowLobbyGUI { get; set; } = true;

        public virtual void OnClientExitLobby()
        {
        }

        public void SendReadyToBeginMessage()
        {
            Ready(true);
        }

        public void SendNotReadyToBeginMessage()
        {
            Ready(false);
        }

        internal void Ready(bool ready)
        {
            Engine.Later(() =>
            {
                if (this)
                {
                    readyToBegin = ready;
                    ((NetworkLobbyManager)NetworkManager.singleton).CheckReadyToBegin();
                }
            });
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public string networkAddress = "localhost";
        public int networkPort = 7777;
        public NetworkClient client;
        public object matchMaker;

        void Awake()
        {
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// This only sets both active flags and creates an already connected client; unlike UNet,
        /// nothing listens on networkPort.
        /// </summary>
        public NetworkClient StartHost()
        {
            NetworkServer.active = true;
            client = new NetworkClient { connection = new NetworkConnection { isConnected = true } };
            NetworkClient.active = true;
            return client;
        }

        public NetworkClient StartClient()
        {
            var c = new NetworkClient { connection = new NetworkConnection { connectionId = 1 } };
            client = c;
            NetworkClient.active = true;
            Engine.Later(() => c.connection.isConnected = NetworkDiscovery.lan.TryGetValue(networkAddress, out string room) && room.EndsWith(":" + networkPort));
            return c;
        }

        public void StopClient()
        {
            OnStopClient();
            client = null;
            NetworkClient.active = false;
        }

        public void StopHost()
        {
            OnStopServer();
            NetworkServer.active = false;
            StopClient();
        }

        public bool IsClientConnected()
        {
            return client != null && client.connection.isConnected;
        }

        public virtual void OnStopClient()
        {
        }

        public virtual void OnStopServer()
        {
        }

        public virtual void OnClientSceneChanged(NetworkConnection conn)
        {
        }
    }

    public class NetworkLobbyManager : NetworkManager
    {
        public string lobbyScene = "";
        public string playScene = "";
        public NetworkLobbyPlayer lobbyPlayerPrefab;
        public GameObject gamePlayerPrefab;
        public bool showLobbyGUI = true;
        public NetworkLobbyPlayer[] lobbySlots = new NetworkLobbyPlayer[4];
        GameObject[] gamePlayers = new GameObject[4];
        int connections;

        public virtual void OnLobbyServerPlayersReady()
        {
            ServerChangeScene(playScene);
        }

        public virtual void OnLobbyServerDisconnect(NetworkConnection conn)
        {
        }

        public virtual void OnLobbyClientDisconnect(NetworkConnection conn)
        {
        }

        public override void OnClientSceneChanged(NetworkConnection conn)
        {
            if (SceneManager.GetSceneAt(0).name != lobbyScene)
            {
                foreach (var p in lobbySlots.Where(p => p))
                {
                    p.OnClientExitLobby();
                }
            }
        }

        public override void OnStopClient()
        {
            Drop(p => p.isLocalPlayer);
        }

        public override void OnStopServer()
        {
            Drop(p => !p.isLocalPlayer);
        }

        public void TryToAddPlayer()
        {
            if (NetworkClient.active)
            {
                NetworkConnection conn = client.connection;
                Engine.Later(() => Add(conn, true));
            }
        }

        void Add(NetworkConnection conn, bool local)
        {
            int i = Array.FindIndex(lobbySlots, p => !p);
            if (i < 0)
            {
                return;
            }
            var p = Instantiate(lobbyPlayerPrefab.gameObject).GetComponent<NetworkLobbyPlayer>();
            p.slot = (byte)i;
            p.isLocalPlayer = local;
            p.connectionToClient = conn;
            p.netId = NetworkServer.NextId();
            p.GetComponent<NetworkIdentity>().playerControllerId = (short)lobbySlots.Count(s => s && s.isLocalPlayer == local);
            lobbySlots[i] = p;
        }

        internal void Drop(Func<NetworkLobbyPlayer, bool> which)
        {
            foreach (var p in lobbySlots.Where(p => p && which(p)).ToList())
            {
                p.OnClientExitLobby();
                Destroy(p.gameObject);
                Destroy(gamePlayers[p.slot]);
                lobbySlots[p.slot] = null;
            }
        }

        internal void CheckReadyToBegin()
        {
            if (NetworkServer.active && SceneManager.GetSceneAt(0).name == lobbyScene && lobbySlots.Any(p => p) && lobbySlots.All(p => !p || p.readyToBegin))
            {
                OnLobbyServerPlayersReady();
            }
        }

        public void ServerChangeScene(string newSceneName)
        {
            SceneManager.LoadScene(newSceneName);
            Engine.Later(() =>
            {
                foreach (var p in lobbySlots.Where(p => p))
                {
                    GameObject g = gamePlayers[p.slot] = Instantiate(gamePlayerPrefab);
                    uint id = NetworkServer.NextId();
                    foreach (var b in g.components.OfType<NetworkBehaviour>())
                    {
                        b.isLocalPlayer = p.isLocalPlayer;
                        b.netId = id;
                        b.connectionToClient = p.connectionToClient;
                        if (b.isLocalPlayer)
                        {
                            b.OnStartLocalPlayer();
                        }
                    }
                }
                OnClientSceneChanged(client?.connection);
            });
        }

        // The host's input: another machine joins the room hosted here and adds its player.
        public void Join()
        {
            if (NetworkServer.active)
            {
                var conn = new NetworkConnection { connectionId = ++connections, isConnected = true };
                Engine.Later(() => Add(conn, false));
            }
        }

        // The host's input: the player in SLOT is ready or not.
        public void Ready(int slot, bool ready)
        {
            lobbySlots[slot].Ready(ready);
        }

        // The host's input: the connection of the player in SLOT drops.
        public void Leave(int slot)
        {
            NetworkConnection conn = lobbySlots[slot].connectionToClient;
            Engine.Later(() =>
            {
                Drop(p => p.connectionToClient == conn);
                OnLobbyServerDisconnect(conn);
            });
        }

        // The host's input: the machine of the player in SLOT sends its [Command] METHOD.
        public void Command(int slot, string method)
        {
            Engine.Later(() =>
            {
                GameObject g = gamePlayers[slot] ? gamePlayers[slot] : lobbySlots[slot].gameObject;
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Send(b, method);
                }
            });
        }

        // The host's input: the room that this machine joined goes away.
        public void LeaveRoom()
        {
            if (client != null && !NetworkServer.active)
            {
                NetworkConnection conn = client.connection;
                Engine.Later(() =>
                {
                    NetworkDiscovery.lan.Remove(networkAddress);
                    conn.isConnected = false;
                    OnLobbyClientDisconnect(conn);
                });
            }
        }
    }

    public class NetworkManagerHUD : MonoBehaviour
    {
        public NetworkManager manager;
        public bool showGUI = true;
        public int offsetX;
        public int offsetY;
    }

    public class NetworkDiscovery : MonoBehaviour
    {
        // The LAN: the room that each machine offers, by the sender's address.
        public static Dictionary<string, string> lan = new Dictionary<string, string>();
        const string self = "localhost";
        public string broadcastData = "HELLO";
        public bool useNetworkManager;
        public bool showGUI = true;
        public int offsetX;
        public int offsetY;
        public bool running { get; private set; }
        public bool isServer { get; private set; }
        public bool isClient { get; private set; }

        /// <summary>
        /// This is rebuilt from lan on every read, so each room listed there appears at once
        /// without any broadcast. It is null while this instance is not a client.
        /// </summary>
        public Dictionary<string, NetworkBroadcastResult> broadcastsReceived => !isClient ? null : lan.ToDictionary(r => r.Key,
            r => new NetworkBroadcastResult { broadcastData = Encoding.Unicode.GetBytes(r.Value) });

        public bool Initialize()
        {
            if (useNetworkManager && NetworkManager.singleton)
            {
                broadcastData = "NetworkManager:" + NetworkManager.singleton.networkAddress + ":" + NetworkManager.singleton.networkPort;
            }
            return true;
        }

        /// <summary>
        /// This writes broadcastData into lan under "localhost" instead of sending UDP broadcasts
        /// as UNet does, and StopBroadcast removes it again.
        /// </summary>
        public bool StartAsServer()
        {
            running = isServer = true;
            lan[self] = broadcastData;
            return true;
        }

        public bool StartAsClient()
        {
            running = isClient = true;
            return true;
        }

        public void StopBroadcast()
        {
            if (isServer)
            {
                lan.Remove(self);
            }
            running = isServer = isClient = false;
        }

        // The host's input: another machine on the LAN offers a room at this machine's loopback address and PORT.
        public static void Offer(int port)
        {
            lan["127.0.0.1"] = "NetworkManager:127.0.0.1:" + port;
        }
    }
}
