/*
 * A button that cycles through three camera modes and uses its own Image sprite to remember the
 * current mode. cam_img1 leads to a follow view, cam_img2 leads to an orbit view set by two
 * sliders, and cam_img3 switches back to cam2. de_pressed undoes the orbit view's UI changes, and
 * value_changed keeps the orbit angles matched to the sliders.
 */
using UnityEngine;
using UnityEngine.UI;
public class camera1 : MonoBehaviour
{
    public GameObject cam;
    public GameObject cam2;
    public GameObject slider_x,slider_y,ok;
    public Sprite cam_img1,cam_img2,cam_img3;
    public GameObject[] objects=new GameObject[0];
    public void pressed()
    {
        
        // Auto rotation is switched off on every press, whichever mode comes next.
        cam.GetComponent<OrbitCamera>().autoRotateOn=false;
        if (gameObject.GetComponent<Image>().sprite==cam_img1)
        {
            cam.SetActive(true);
            gameObject.GetComponent<Image>().sprite=cam_img2;
            cam.GetComponent<SmoothFollow>().enabled=true;
            cam.GetComponent<OrbitCamera>().enabled=false;
            cam2.SetActive(false);
            de_pressed();
        }
        else if(gameObject.GetComponent<Image>().sprite==cam_img3)
        {
            cam.SetActive(false);
            gameObject.GetComponent<Image>().sprite=cam_img1;
            cam.GetComponent<SmoothFollow>().enabled=false;
            cam.GetComponent<OrbitCamera>().enabled=false;
            cam2.SetActive(true);
            de_pressed();
        }
        else{
        // Any sprite other than cam_img1 or cam_img3, such as cam_img2, enters orbit mode: the
        // listed objects are hidden and the sliders and ok are shown.
        cam.SetActive(true);
        cam2.SetActive(false);
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(false);
        }
        slider_x.SetActive(true);
        slider_y.SetActive(true);
        ok.SetActive(true);
        cam.GetComponent<SmoothFollow>().enabled=false;
        cam.GetComponent<OrbitCamera>().enabled=true;
        // slider_x drives rotationYAxis and slider_y drives rotationXAxis, so the orbit starts at
        // the sliders' current values.
        cam.GetComponent<OrbitCamera>().rotationYAxis=slider_x.GetComponent<Slider>().value;
        cam.GetComponent<OrbitCamera>().rotationXAxis=slider_y.GetComponent<Slider>().value;
         gameObject.GetComponent<Image>().sprite=cam_img3;
        }
        
    }
    public void de_pressed()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(true);
        }
        slider_x.SetActive(false);
        slider_y.SetActive(false); 
        ok.SetActive(false);
    }
    public void value_changed(){
        cam.GetComponent<OrbitCamera>().rotationYAxis=slider_x.GetComponent<Slider>().value;
        cam.GetComponent<OrbitCamera>().rotationXAxis=slider_y.GetComponent<Slider>().value;
    }
    
}
