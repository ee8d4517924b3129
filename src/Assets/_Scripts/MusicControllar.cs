/*
 * Keeps one music controller across scene loads: Awake destroys this object if any other
 * controller exists, otherwise it stores itself in the static Instance and marks its object
 * DontDestroyOnLoad.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    MusicControllar[] _Instance;
    public static MusicControllar Instance;

    private void Awake()
    {
        _Instance = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < _Instance.Length; i++)
        {
            if (_Instance[i] != this)
            {
                Destroy(gameObject);
                // Return so the destroyed copy never becomes Instance.
                return;
            }
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    private void InstantiateController()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        if (this != Instance)
        {
            Destroy(Instance.gameObject);
        }
    }
}
