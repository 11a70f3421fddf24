using UnityEngine;

/// <summary>
/// Base of the networked players: leaving a match (muli.OnDisconnectedFromServer) destroys every
/// TestActor.
/// </summary>
public class TestActor : MonoBehaviour
{
}
