using UnityEngine;

/// <summary>
/// Hides both assigned objects on the first frame, so each must be set in the inspector.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    public GameObject a1;
    public GameObject a2;
    // Start is called before the first frame update
    void Start()
    {
        a1.SetActive(false);
        a2.SetActive(false);
    }
}
