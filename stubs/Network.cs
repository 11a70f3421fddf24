// Stand-in for Unity's legacy networking, local and plain: this machine is the only peer, no socket is
// opened and no address is dialled. Sessions, messages and RPCs act on this peer's scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected, Server, Client }

    public enum RPCMode { All }

    public enum NetworkConnectionError { NoError }

    public struct NetworkPlayer
    {
        internal int index;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPCAttribute : Attribute { }

    public class NetworkView : Behaviour
    {
        /// <summary>True for what this peer made: here everything, as this peer is the only one.</summary>
        public bool isMine => true;

        /// <summary>Calls the named method on the scripts of this object now.</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, name, args);
        }
    }

    public static class Network
    {
        static readonly List<KeyValuePair<NetworkPlayer, GameObject>> made = new List<KeyValuePair<NetworkPlayer, GameObject>>();
        public static NetworkPeerType peerType;
        static NetworkPlayer player => new NetworkPlayer();
        public static bool isServer => peerType == NetworkPeerType.Server;

        internal static void Reset()
        {
            peerType = NetworkPeerType.Disconnected;
            made.Clear();
        }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            peerType = NetworkPeerType.Server;
            Engine.Broadcast("OnServerInitialized");
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(string ip, int remotePort)
        {
            peerType = NetworkPeerType.Client;
            Engine.Broadcast("OnConnectedToServer");
            return NetworkConnectionError.NoError;
        }

        /// <summary>Closes an open session and tells every script; without one it does nothing.</summary>
        public static void Disconnect()
        {
            if (peerType == NetworkPeerType.Disconnected) return;
            peerType = NetworkPeerType.Disconnected;
            Engine.Broadcast("OnDisconnectedFromServer");
        }

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            Object copy = Engine.Clone(prefab, position, rotation);
            made.Add(new KeyValuePair<NetworkPlayer, GameObject>(player, copy as GameObject ?? ((Component)copy).gameObject));
            return copy;
        }

        public static void Destroy(GameObject gameObject) => Object.Destroy(gameObject);

        /// <summary>No RPC is buffered here, so none is left to remove.</summary>
        public static void RemoveRPCs(NetworkPlayer player) { }

        public static void DestroyPlayerObjects(NetworkPlayer player)
        {
            foreach (var pair in made.Where(p => p.Key.index == player.index).ToList()) Object.Destroy(pair.Value);
            made.RemoveAll(p => p.Key.index == player.index);
        }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute { }
}
