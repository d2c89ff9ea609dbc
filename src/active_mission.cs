/*
 * close hides and active shows the object this component sits on.
 */
using UnityEngine;

public class active_mission : MonoBehaviour
{
    public void close()
    {
        this.gameObject.SetActive(false);
    }
    public void active()
    {
        this.gameObject.SetActive(true);

    }
}
