// Stand-in for the Android Bluetooth multiplayer plug-in: a device with an adapter that starts off and one
// peer it knows. Written from muli's calls; events are raised at once.
using System;

public enum BluetoothMultiplayerMode { Idle, Server, Client }

public class BluetoothDevice
{
    public string name;
    public string address;
}

public static class BluetoothMultiplayerAndroidManager
{
    public static event Action onBluetoothListeningStartedEvent;
    public static event Action onBluetoothListeningCanceledEvent;
    public static event Action onBluetoothAdapterEnabledEvent;
    public static event Action onBluetoothAdapterEnableFailedEvent;
    public static event Action onBluetoothAdapterDisabledEvent;
    public static event Action<BluetoothDevice> onBluetoothConnectedToServerEvent;
    public static event Action<BluetoothDevice> onBluetoothConnectToServerFailedEvent;
    public static event Action<BluetoothDevice> onBluetoothDisconnectedFromServerEvent;
    public static event Action<BluetoothDevice> onBluetoothClientConnectedEvent;
    public static event Action<BluetoothDevice> onBluetoothClientDisconnectedEvent;
    public static event Action<BluetoothDevice> onBluetoothDevicePickedEvent;

    internal static void ListeningStarted() => onBluetoothListeningStartedEvent?.Invoke();
    internal static void AdapterEnabled() => onBluetoothAdapterEnabledEvent?.Invoke();
    internal static void ConnectedToServer(BluetoothDevice d) => onBluetoothConnectedToServerEvent?.Invoke(d);
    internal static void DisconnectedFromServer(BluetoothDevice d) => onBluetoothDisconnectedFromServerEvent?.Invoke(d);
    internal static void DevicePicked(BluetoothDevice d) => onBluetoothDevicePickedEvent?.Invoke(d);
}

public static class BluetoothMultiplayerAndroid
{
    /// <summary>Whether this device has Bluetooth at all; the host may set it before the scene loads.</summary>
    public static bool available = true;
    static bool adapterOn;
    static BluetoothMultiplayerMode mode;
    static readonly BluetoothDevice peer = new BluetoothDevice { name = "Peer", address = "00:11:22:33:44:55" };

    internal static void Reset()
    {
        available = true;
        adapterOn = false;
        mode = BluetoothMultiplayerMode.Idle;
    }

    public static bool Init(string uuid) => available;
    public static void SetVerboseLog(bool verbose) { }
    public static bool IsBluetoothEnabled() => adapterOn;
    public static BluetoothMultiplayerMode CurrentMode() => mode;
    public static void StopDiscovery() { }

    public static void RequestBluetoothEnable()
    {
        adapterOn = true;
        BluetoothMultiplayerAndroidManager.AdapterEnabled();
    }

    public static void InitializeServer(int port)
    {
        mode = BluetoothMultiplayerMode.Server;
        BluetoothMultiplayerAndroidManager.ListeningStarted();
    }

    /// <summary>The user picks the one peer this device knows.</summary>
    public static void ShowDeviceList() => BluetoothMultiplayerAndroidManager.DevicePicked(peer);

    public static void Connect(string address, int port)
    {
        mode = BluetoothMultiplayerMode.Client;
        BluetoothMultiplayerAndroidManager.ConnectedToServer(peer);
    }

    public static void Disconnect()
    {
        BluetoothMultiplayerMode was = mode;
        mode = BluetoothMultiplayerMode.Idle;
        if (was == BluetoothMultiplayerMode.Client) BluetoothMultiplayerAndroidManager.DisconnectedFromServer(peer);
    }
}
