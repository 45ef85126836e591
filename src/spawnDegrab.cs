using UnityEngine;

/// <summary>
/// Has no behaviour: both Unity callbacks are empty.
/// </summary>
public class spawnDegrab : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
