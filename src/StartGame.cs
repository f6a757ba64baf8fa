/*
 * Calls Main's StartGame once, when this object's Start runs.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
    void Start()
    {
        UnitySingleton<Main>.Instance.StartGame();
    }
}
