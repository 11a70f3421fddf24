/*
 * Runs a two-player addition quiz over Bluetooth. Plugin events bring up a Unity network server or
 * client. The connected client then loops through rounds: it picks two numbers, builds five
 * distinct answer options, and network-spawns an answer label and an enemy at each of five slots.
 * Values reach every peer through NetworkView RPCs that fill the shared fields angka1, angka2,
 * hasilHitung, dbJwb and Trueopsi, so the round logic relies on those calls arriving in the order
 * delay sends them. OnGUI drives connection setup and leaving the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class muli : NetworkBehaviour {

    /// <summary>
    /// Loopback address for the Unity network connection, opened once the Bluetooth link to the
    /// server is up.
    /// </summary>
    private const string LocalIp = "127.0.0.1";
    /// <summary>
    /// Used by the plugin's listen and connect calls and by Network.InitializeServer and
    /// Network.Connect, so every one of them must use the same value.
    /// </summary>
    private const int Port = 28000;
    public GameObject ActorPrefab = null;

    /// <summary>
    /// While true, Update sends the timer RPC every frame, and only OnConnectedToServer sets it.
    /// </summary>
    public bool saklar1 = false;
    public bool saklar2 = false;
    public bool saklar3 = false;
    pengubahtext soalDisplay;

    public int p1score = 0;
    public int p2score = 0;
    /// <summary>
    /// Reset to 0 at the start of each round in delay.
    /// </summary>
    public int kesempatan1 = 0;
    public int kesempatan2 = 0;
    /// <summary>
    /// Slot for the next spawned answer: delay picks a start in 0..3 and advances it with
    /// wrap-around over 0..4.
    /// </summary>
    public int temp = 0;
    public int tanda2 = 0;
    public float detik = 0;
    public float seconds = 0f;
    public float menit = 0f;
    public Vector2 offset;
    public Text soal;
    public Text score1;
    public Text score2;
    public Text jwb4;
    public Text jwb4temp;
    public Text jwbantempcrot;
    public Text waktu;
    public Text[] child1;
    public Text[] child2;

    public GameObject player1;
    public GameObject player2;
    public GameObject enemy;
    public GameObject peluru;
    public GameObject peluru2;


    [SyncVar]
    public int angka1 = 0;
    [SyncVar]
    public int angka2 = 0;
    [SyncVar]
    public int hasilHitung = 0;
    [SyncVar]
    public int step = 0;
    [SyncVar]
    public int Trueopsi = 0;
    [SyncVar]
    public int tanda = 0;
    [SyncVar]
    public int Trueopsi2 = 0;
    [SyncVar]
    public int minutes = 0;

    public Canvas bg;
    public Canvas canvasjwb;
    public Canvas paren;
    public Canvas canvastempSpawn;
    public Canvas P1;
    public Canvas P2;
    /// <summary>
    /// Replaced with a fresh five-element array when delay starts, and each entry holds the canvas
    /// spawned for that slot.
    /// </summary>
    public Canvas[] canvastemp;

    public Transform posisi1;
    public Transform posisi2;
    /// <summary>
    /// postext holds positions for one-digit answers and postext2 for longer ones, both indexed by
    /// slot 0..4 like enemypos.
    /// </summary>
    public RectTransform[] postext;
    public RectTransform[] postext2;
    public Transform[] enemypos;
    public int[] dbpos;
    /// <summary>
    /// Answer options for the current round: slot 0 holds the correct sum and slots 1..4 hold
    /// distractors.
    /// </summary>
    public int[] dbJwb = new int[5];

    /// <summary>
    /// Sets and shows player two's score as a bare number, unlike AddScore2, which adds to it and
    /// prefixes " P2 : ".
    /// </summary>
    void OnPause(int newvalue)
    {
        p2score = newvalue;
        score2.text = p2score.ToString();

    }
    /// <summary>
    /// Makes slots 1..4 differ from each other and from slot 0, which is never changed, so the
    /// correct sum survives. The first pass redraws a duplicate once without rechecking the new
    /// value. The second pass restarts from j = 0 after each redraw, so when it ends every slot
    /// differs from all others. Example: with {5,3,5,7,3}, slot 2 equals slot 0 and slot 4 equals
    /// slot 1, so both are redrawn from 0..8 until unique.
    /// </summary>
    [RPC]
    void cekJawabanSama()
    {
        for (int i = 1; i < 5; i++)
        {

            for (int j = 0; j < 5; j++)
            {
                
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i != j)
                    {
                        dbJwb[i] = Random.Range(0, 9);
                    }
                }

            }
        }
        for (int i = 1; i < 5; i++)
        {

            for (int j = 0; j < 5; j++)
            {
            
                if (dbJwb[i] == dbJwb[j] )
                {
                    if (i != j)
                    {
                        dbJwb[i] = Random.Range(0, 9);
                        j = -1; // the new value is checked against every slot again
                    }
                }

            }
        }
    }
    void shareangka1 (int newNumber)
    {
        angka1 = newNumber;
    }
    void shareangka2(int newNumber)
    {
        angka2 = newNumber;
    }
    /// <summary>
    /// Writes the sum into slot 0 and one distractor into slot j. delay calls it for j = 1..4, so
    /// slot 0 is rewritten with the same value each time.
    /// </summary>
    [RPC]
    void simpanJawaban(int hasil, int jwb, int j)
    {
        
        dbJwb[0] = hasil;
        dbJwb[j] = jwb;
    }
    /// <summary>
    /// Adds to the running total and redraws the label, so a negative value lowers the score.
    /// </summary>
    [RPC]
    public void AddScore1(int newScoreValue)
    {
        p1score += newScoreValue;
        score1.text = " P1 : " + p1score;

    }
    void UpdateScore1()
    {
        
    }
    [RPC]
    public void AddScore2(int newScoreValue)
    {
        p2score += newScoreValue;
        score2.text = " P2 : " + p2score;

    }
    void UpdateScore2()
    {
        
    }
    /// <summary>
    /// Sets Trueopsi on each peer to the value the sender took from dbJwb[0].
    /// </summary>
    [RPC]
    void truopsi(int trop)
    {
        Trueopsi = trop;
    }
    [RPC]
    void tnda1(int tnd1)
    {
        tanda = tnd1;
    }
    [RPC]
    void tnda2(int tnd2)
    {
        tanda2 = tnd2;
    }
    /// <summary>
    /// Round loop, started by OnConnectedToServer and stopped by name in OnDisconnectedFromServer,
    /// so it must stay started through the string overload. Each pass resets both chance counters
    /// and draws two numbers in 1..4. It sends the question, fills dbJwb with the sum and four
    /// distractors in 1..9, and removes duplicates. It then publishes the correct answer, spawns
    /// five labels and enemies, and waits 19 seconds.
    /// </summary>
    IEnumerator delay()
    {
        NetworkView nView = GetComponent<NetworkView>();

        canvastemp = new Canvas[5];
        while (true)
        {

            kesempatan1 = 0;
            kesempatan2 = 0;

            nView.RPC("acakAngka1", RPCMode.All, Random.Range(1, 5));
            nView.RPC("acakAngka2", RPCMode.All, Random.Range(1, 5));
            // acaksoal sums these two values into hasilHitung, which the loop below sends as slot
            // 0.
            nView.RPC("acaksoal", RPCMode.All, angka1, angka2);

            // isi database jawaban
            for (int i = 1; i < 5; i++)
            {
                nView.RPC("simpanJawaban", RPCMode.All, hasilHitung, Random.Range(1, 10), i);
            }
            // cek apakah ada jwaban yang sama
            nView.RPC("cekJawabanSama", RPCMode.All);
            // cekJawabanSama never alters slot 0, so this is the sum of the two numbers.
            Trueopsi = dbJwb[0];
            nView.RPC("truopsi", RPCMode.All, Trueopsi);
            // The wrap below lets five answers still fill all five slots; for example, a start of
            // 3 gives slots 3, 4, 0, 1, 2.
            temp = Random.Range(0, 4);
            for (int i = 0; i < 5; i++)
            {
                // i = 0 is the correct answer, so it always lands on the start slot and the
                // distractors fill the following slots in order.
                tanda = dbJwb[i];
                nView.RPC("tnda1", RPCMode.All, tanda);
                tanda2 = temp;
                nView.RPC("tnda2", RPCMode.All, tanda2);
                // The digit count picks the position set: one-digit values use postext and longer
                // ones use postext2.
                if (dbJwb[i].ToString().Length == 1)
                {
                    // The prefab is loaded from Resources by the number's text, so an answer of 7
                    // loads the asset named "7", and one asset must exist for each value that can
                    // appear.
                    canvastemp[temp] = (Network.Instantiate(Resources.Load(tanda.ToString()), postext[temp].position,
                                                                                                        postext[temp].rotation, 0) as GameObject).GetComponent<Canvas>();
                }
                else
                {
                    canvastemp[temp] = (Network.Instantiate(Resources.Load(tanda.ToString()), postext2[temp].position,
                                                                                                        postext2[temp].rotation, 0) as GameObject).GetComponent<Canvas>();
                }


                // Each enemy is spawned at the same slot index as its answer label.
                Network.Instantiate(enemy, enemypos[temp].position, enemypos[temp].rotation, 0);
                temp++;
                // Wraps 5 back to 0, keeping temp within 0..4.
                if (temp > 4) { temp = temp - 5; }


                // Yields between spawns, so each one lands on a later frame.
                yield return new WaitForSeconds(0.001f);
            }
            yield return new WaitForSeconds(19);

        }
    }

    public void tampilsoal()
    {
        
    }
    [RPC]
    public void acakAngka1(int nmr1)
    {
        angka1 = nmr1;
    }
    [RPC]
    public void acakAngka2(int nmr2)
    {
        angka2 = nmr2;
    }
    [RPC]
    public void acaksoal(int a, int b)
    {

        // Stores the sum on this peer for delay to send as the correct answer; for example, a = 3
        // and b = 4 gives 7.
        hasilHitung = a + b;
        
        soal.text = a + " + " + b;
    }

    /// <summary>
    /// Counts down by frame time and shows minutes:seconds. Update calls it on every peer once per
    /// frame of the sender, and each receiver subtracts its own Time.deltaTime. The label has no
    /// zero padding: with minutes 3 and seconds 12.6 it reads "3:13", and 5 seconds reads "3:5".
    /// </summary>
    [RPC]
    void timer()
    {
        //isi pengupdate waktu

        seconds -= Time.deltaTime;
        // Because of rounding, the zero check fires once seconds drops below 0.5, not at exactly
        // 0, and then a minute is taken off and seconds restarts at 60.
        detik = Mathf.RoundToInt(seconds % 60);
        if (detik == 0)
        {
            minutes = minutes - 1;
            seconds = 60;
        }

        waktu.text = minutes.ToString() + ":" + detik.ToString();


    }

    private bool _initResult;
    private BluetoothMultiplayerMode _desiredMode;
   
    /// <summary>
    /// Initialises the Bluetooth plugin and records whether that worked; when it did not, OnGUI
    /// shows only an error label and Back. Subscribes eleven plugin event handlers, and OnDestroy
    /// removes the same eleven.
    /// </summary>
    void Awake()
    {
        _initResult = BluetoothMultiplayerAndroid.Init("8ce255c0-200a-11e0-ac64-0800200c9a66");
        BluetoothMultiplayerAndroid.SetVerboseLog(true);

        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent +=
            onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent +=
            onBluetoothListeningCanceled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent +=
            onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent +=
            onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent +=
            onBluetoothAdapterDisabled;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent +=
            onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent +=
            onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent +=
            onBluetoothDisconnectedFromServer;
        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent +=
            onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent +=
            onBluetoothClientDisconnected;
        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent +=
            onBluetoothDevicePicked;
    }

    void OnDestroy()
    {
        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent -=
            onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent -=
            onBluetoothListeningCanceled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent -=
            onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent -=
            onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent -=
            onBluetoothAdapterDisabled;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent -=
            onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent -=
            onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent -=
            onBluetoothDisconnectedFromServer;
        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent -=
            onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent -=
            onBluetoothClientDisconnected;
        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent -=
            onBluetoothDevicePicked;
    }
    void Update()
    {

        // Sends the timer RPC to every peer once per frame of this peer.
        if (saklar1)
        {
            GetComponent<NetworkView>().RPC("timer", RPCMode.All);

        }
        // Escape leaves for the multiplayer menu. The plugin shutdown sits in a try with an empty
        // catch, so the scene change still happens if those calls throw.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            try

            {

                BluetoothMultiplayerAndroid.StopDiscovery();
                BluetoothMultiplayerAndroid.Disconnect();

            }
            catch
            {

            }
            SceneManager.LoadScene("MultiplayerModeMenu");
        }

    }
    /// <summary>
    /// Draws the connection menu on every GUI pass. In Idle mode it hides the timer and background
    /// and offers server or client setup. If Bluetooth is off, it records the wanted mode in
    /// _desiredMode and asks to enable the adapter, and onBluetoothAdapterEnabled resumes that
    /// mode. In any other mode it offers only Disconnect.
    /// </summary>
    void OnGUI()
    {
        if (_initResult)
        {
            if (BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerMode.Idle)
            {
                waktu.enabled = false;
                bg.gameObject.SetActive(false);

                if (GUI.Button(new Rect(10, 10, 150, 50), "Create server"))
                {
                    if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
                    {
                        // Drops any existing Unity network session before the plugin starts
                        // listening; onBluetoothListeningStarted then opens the Unity server.
                        Network.Disconnect();
                        BluetoothMultiplayerAndroid.InitializeServer(Port);
                    }
                    else
                    {
                        _desiredMode = BluetoothMultiplayerMode.Server;

                        BluetoothMultiplayerAndroid.RequestBluetoothEnable();
                    }

                 }

                if (GUI.Button(new Rect(170, 10, 150, 50), "Connect to server"))
                {
                    if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
                    {
                        Network.Disconnect();

                        // Picking a device leads to onBluetoothDevicePicked, which connects to it.
                        BluetoothMultiplayerAndroid.ShowDeviceList();
                    }
                    else
                    {
                        _desiredMode = BluetoothMultiplayerMode.Client;

                        BluetoothMultiplayerAndroid.RequestBluetoothEnable();
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(170, 10, 150, 50), "Disconnect"))
                {
                    // Only the Unity session is closed here, and when it ends
                    // OnDisconnectedFromServer also drops the Bluetooth link.
                    if (Network.peerType != NetworkPeerType.Disconnected)
                    {
                        Network.Disconnect();
                    }
                }
            }
        }
        else
        {
            GUI.Label(new Rect(10, 10, Screen.width, 100), "Bluetooth not available. Are you running " +
                                                            "this on Bluetooth-capable Android device and " +
                                                            "AndroidManifest.xml is set up correctly?");
        }

        // Back is drawn in every state, including when the plugin failed to initialise, and the
        // empty catch lets the scene change go ahead if the plugin calls throw.
        if (GUI.Button(new Rect(330, 10, 150, 50), "Back"))
        {
            try

            {

                BluetoothMultiplayerAndroid.StopDiscovery();
                BluetoothMultiplayerAndroid.Disconnect();

            }
            catch
            {

            }
           

            SceneManager.LoadScene("Main_menu");
        }
    }
    /// <summary>
    /// Removes the leaving player's buffered RPCs and every object that player
    /// network-instantiated.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log("Player disconnected: " + player.GetHashCode());

        

        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
    }
    void OnFailedToConnect(NetworkConnectionError error)
    {
        Debug.Log("Can't connect to the networking server");
        BluetoothMultiplayerAndroid.Disconnect();
    }
	void OnDisconnectedFromServer () 
	{
        Debug.Log("Disconnected from server");
        BluetoothMultiplayerAndroid.Disconnect();
        // Ends the round loop, which OnConnectedToServer starts again on the next connection.
        StopCoroutine("delay");

        // Destroys each TestActor found in the scene.
        TestActor[] actors = FindObjectsOfType(typeof(TestActor)) as TestActor[];
        if (actors != null)
        {
            foreach (TestActor actor in actors)
            {
                Destroy(actor.gameObject);
            }
        }
    }
    /// <summary>
    /// Client side of the setup: shows the game UI and starts the countdown through saklar1. It
    /// also spawns player2 at posisi2 over the network and starts the round loop.
    /// </summary>
    void OnConnectedToServer()
	{
        waktu.enabled = true;
        saklar1 = true;
        P1.gameObject.SetActive(true);
        bg.gameObject.SetActive(true);
        Network.Instantiate(player2, posisi2.position, posisi2.rotation, 0);



        StartCoroutine("delay");

    }
    /// <summary>
    /// Reached after onBluetoothListeningStarted opens the Unity server. It spawns player1 at
    /// posisi1 and shows the UI, but leaves saklar1 off, so the server sends no timer calls itself.
    /// </summary>
    void OnServerInitialized()
    {
        Debug.Log("OnServerInitialized");
         if ( Network.isServer)
        {

            waktu.enabled = true;
            P1.gameObject.SetActive(true);

            bg.gameObject.SetActive(true);
            Network.Instantiate(player1, posisi1.position, posisi1.rotation, 0);

        }
    }

    /// <summary>
    /// Like OnPause but for player one: it sets the score rather than adding to it, and shows the
    /// bare number.
    /// </summary>
    [RPC]
    void ubah(int baru)
    {
        p1score = baru;
        score1.text = p1score.ToString();

    }

    private void onBluetoothListeningStarted()
    {
        Debug.Log("onBluetoothListeningStarted()");

        // Allows up to 4 connections and no NAT punchthrough; the Unity server opens only once the
        // Bluetooth listener is ready.
        Network.InitializeServer(4, Port, false);
    }

    private void onBluetoothListeningCanceled()
    {
        Debug.Log("onBluetoothListeningCanceled()");
        // Listening stopped, so the plugin connection is reset as well.
        BluetoothMultiplayerAndroid.Disconnect();
    }

    private void onBluetoothDevicePicked(BluetoothDevice device)
    {
        Debug.Log("onBluetoothDevicePicked(): " + device.name + " [" + device.address + "]");

        // Connects to the picked device's address on Port; success arrives in
        // onBluetoothConnectedToServer.
        BluetoothMultiplayerAndroid.Connect(device.address, Port);
    }

    private void onBluetoothClientDisconnected(BluetoothDevice device)
    {
        Debug.Log("onBluetoothClientDisconnected(): " + device.name + " [" + device.address + "]");
    }

    private void onBluetoothClientConnected(BluetoothDevice device)
    {
        Debug.Log("onBluetoothClientConnected(): " + device.name + " [" + device.address + "]");
    }

    private void onBluetoothDisconnectedFromServer(BluetoothDevice device)
    {
        Debug.Log("onBluetoothDisconnectedFromServer(): " + device.name + " [" + device.address + "]");
        // Losing the Bluetooth link also ends the Unity network session.
        Network.Disconnect();
    }

    private void onBluetoothConnectToServerFailed(BluetoothDevice device)
    {
        Debug.Log("onBluetoothConnectToServerFailed(): " + device.name + " [" + device.address + "]");
    }

    private void onBluetoothConnectedToServer(BluetoothDevice device)
    {
        Debug.Log("onBluetoothConnectedToServer(): " + device.name + " [" + device.address + "]");

        // With the Bluetooth link up, the Unity connection is made to the loopback address on the
        // same port.
        Network.Connect(LocalIp, Port);
    }

    private void onBluetoothAdapterDisabled()
    {
        Debug.Log("onBluetoothAdapterDisabled()");
    }

    private void onBluetoothAdapterEnableFailed()
    {
        Debug.Log("onBluetoothAdapterEnableFailed()");
    }

    /// <summary>
    /// Resumes whatever OnGUI asked for before Bluetooth was enabled, then resets _desiredMode to
    /// Idle, so a later enable event does nothing; in Idle no case matches.
    /// </summary>
    private void onBluetoothAdapterEnabled()
    {
        Debug.Log("onBluetoothAdapterEnabled()");
        switch (_desiredMode)
        {
            case BluetoothMultiplayerMode.Server:
                {
                    Network.Disconnect();
                    BluetoothMultiplayerAndroid.InitializeServer(Port);
                    break;
                }
            case BluetoothMultiplayerMode.Client:
                {
                    Network.Disconnect();
                    Debug.Log("BluetoothMultiplayerAndroid.ShowDeviceList()");
                    BluetoothMultiplayerAndroid.ShowDeviceList();
                    break;
                }
        }
        _desiredMode = BluetoothMultiplayerMode.Idle;
    }

}
