using UnityEngine;

/// <summary>
/// Spawns the saved spoiler on the car and cycles through spoilers, saving the choice.
/// </summary>
public class apoilers : MonoBehaviour
{
    [Header("Spoilers")]
    public GameObject[] spoilers=new GameObject[30];
    public Transform spoiler_point;
    public GameObject spoiler_parent;
    private int index;
    public bool spoiler=true;
    // Start is called before the first frame update
    void Start()
    {
        // Reads the saved index; with nothing saved PlayerPrefs returns 0, the first spoiler.
        gameObject.GetComponent<apoilers>().index=getspoilerindex();//get index
        if(spoiler==true)
        {
        Quaternion rot=gameObject.transform.rotation;//get rotation
        GameObject a=Instantiate(spoilers[index],spoiler_point.position,rot);//spawn slecteted spoiler at point for instantuate car 
        a.transform.parent=spoiler_parent.transform;
        }
    }
    public void change_spo()
    {
        // Assumes exactly one spoiler sits under spoiler_parent; with no child GetChild throws.
        Transform child=spoiler_parent.transform.GetChild(0);//get child of spoiler_point for destroy it
        // Detaching first keeps the old spoiler out of the hierarchy until Destroy runs at frame
        // end.
        child.parent=null;
        Destroy(child.gameObject);
        // Wraps after 20, so only entries 0 to 20 of the array are ever used and each must be
        // filled.
        if (index>=20)
        {
            index=0;
        }
        else
        {
            index++;
        }
        Quaternion rot=gameObject.transform.rotation;
        GameObject a=Instantiate(spoilers[index],spoiler_point.position,rot);
        a.transform.parent=spoiler_parent.transform;
        setspoilerindex(index);
    }
    void setspoilerindex(int a)//save spoiler index
   {
        PlayerPrefs.SetInt("spoiler_index",a);
   }
   int getspoilerindex()//get saved spoiler index
   {
       return PlayerPrefs.GetInt("spoiler_index");
   }
}
