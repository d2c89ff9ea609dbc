/*
 * Shows one car from cars under parent and lets the player step through them. tempint is the car
 * on display, while index is the last car accepted by check, which is saved under car_index. Each
 * swap destroys parent's first child and spawns the new car at this object's position and
 * rotation, so parent must already hold a child.
 */
using UnityEngine;
using UnityEngine.UI;
public class car_ins : MonoBehaviour
{
    public GameObject[] cars=new GameObject[17];
    public int index;
    GameObject car;
    public GameObject parent;
    public int tempint;
    private bool changed;
    // Start is called before the first frame update
    void Start()
    {
        index=PlayerPrefs.GetInt("car_index"); 
       // A saved index past the array end, e.g. 20 with 17 cars, is reset to 0 and written back.
       if(index >= cars.Length)
       {
           index=0;
           PlayerPrefs.SetInt("car_index",0);
       }
        tempint=index;
        Quaternion rot = gameObject.transform.rotation;
        car = Instantiate(cars[index], transform.position, rot);
        car.transform.parent = parent.transform;
    }

    

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.K))
        {
            change_next();
        }
       
    }
    /// <summary>
    /// Stepping forward and then back ends on the same tempint, so this respawns the current car,
    /// running check twice on the way.
    /// </summary>
    public void instance()
    {
        
        change_next();
        change_pre();
        
    }
    public void change_next()
    {
        // Wraps forward: with 17 cars, tempint 16 becomes 0.
        if (tempint != cars.Length - 1)
        {
            tempint++;
        }
        else
        {
            tempint = 0;
        }
        check(tempint);
        Transform child = parent.transform.GetChild(0);
        // Detaching first takes the old car out of parent at once, since Destroy completes only at
        // the end of the frame.
        child.parent = null;
        Destroy(child.gameObject);
        Quaternion rot = gameObject.transform.rotation;
        GameObject a = Instantiate(cars[tempint], transform.position, rot);
        a.transform.parent = parent.transform;
        changed=false;
    }
    public void change_pre()
    {
        if (tempint != 0)
        {
            tempint--;
        }
        else
        {
            // Wraps backward: tempint 0 becomes the last index.
            tempint = cars.Length - 1;
        }
         check(tempint);
        Transform child = parent.transform.GetChild(0);
        child.parent = null;
        Destroy(child.gameObject);
        Quaternion rot = gameObject.transform.rotation;
        GameObject a = Instantiate(cars[tempint], transform.position, rot);
        a.transform.parent = parent.transform;
        

    }
    /// <summary>
    /// Accepts the car at a only if its name is one of the seven listed and its matching isbuyyed
    /// key is 1; then index takes tempint, not a, and is saved. Other cars can be shown, but check
    /// does not save them.
    /// </summary>
    void check(int a)
    {
        if (cars[a].name == "1-m3" && PlayerPrefs.GetInt("1isbuyyed")==1)
        {
            index = tempint;
            PlayerPrefs.SetInt("car_index",index);
           
        }
        else if (cars[a].name == "7-m5" && PlayerPrefs.GetInt("7isbuyyed") == 1)
        {
            index = tempint;
            PlayerPrefs.SetInt("car_index",index);

        }
        else if (cars[a].name == "3-m3" && PlayerPrefs.GetInt("3isbuyyed") == 1)
        {
            index = tempint;
             PlayerPrefs.SetInt("car_index",index);
            
        }
        else if (cars[a].name == "2-m3" && PlayerPrefs.GetInt("2isbuyyed") == 1)
        {
            index = tempint;
            PlayerPrefs.SetInt("car_index", index);

        }
        else if (cars[a].name == "6-m5" && PlayerPrefs.GetInt("6isbuyyed") == 1)
        {
            index = tempint;
             PlayerPrefs.SetInt("car_index",index);
            
        }
        else if (cars[a].name == "5-m4" && PlayerPrefs.GetInt("5isbuyyed") == 1)
        {
            index = tempint;
             PlayerPrefs.SetInt("car_index",index);
           
        }
        else if (cars[a].name == "16-z4" && PlayerPrefs.GetInt("16isbuyyed") == 1)
        {
            index = tempint;
             PlayerPrefs.SetInt("car_index",index);
            
        }
    }
    /// <summary>
    /// Returns the display to the last accepted car, respawning only when tempint differs from
    /// index.
    /// </summary>
    public void pressedback()
    {
        if (tempint != index)
        {
            tempint = index;
            Transform child = parent.transform.GetChild(0);
            child.parent = null;
            Destroy(child.gameObject);
            Quaternion rot = gameObject.transform.rotation;
            GameObject a = Instantiate(cars[index], transform.position, rot);
            a.transform.parent = parent.transform;
        }
    }
    /// <summary>
    /// Re-checks the car on display, so it becomes the saved choice if its flag now reads 1.
    /// </summary>
    public void pressedbuy()
    {
        check(tempint);
    }
}
