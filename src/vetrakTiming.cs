using UnityEngine;

/// <summary>
/// Flips ameObject on or off each time more than two seconds of frame time pile up.
/// </summary>
public class vetrakTiming : MonoBehaviour
{

    public float timer;
    public GameObject ameObject;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if(timer > 2)
        {
            // Dropping the overshoot keeps each period a little over two seconds.
            timer = 0; 
            ameObject.SetActive(!ameObject.activeSelf);

        }

    }
}
