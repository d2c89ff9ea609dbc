using UnityEngine;

/// <summary>
/// Turns this object around its Y axis while Q is held.
/// </summary>
public class camera : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Q))
        {
            // Scaling by deltaTime gives 20 degrees per second whatever the frame rate.
            gameObject.transform.Rotate(0,20*Time.deltaTime,0);
        }
    }
}
