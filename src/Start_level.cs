/*
 * clicked_start turns on res, qui, clo, can1, can2 and ins_point and turns off star and can3, so
 * one click swaps which objects show.
 */
using UnityEngine;

public class Start_level : MonoBehaviour
{
    public GameObject res, qui , clo , star,can1,can2,can3;
    
   
    public GameObject ins_point;
    public void clicked_start()
    {
        res.SetActive(true);
        qui.SetActive(true);
        clo.SetActive(true);
        star.SetActive(false);
        can1.SetActive(true);
        can2.SetActive(true);
        can3.SetActive(false);
       ins_point.SetActive(true);
    }
   
}
