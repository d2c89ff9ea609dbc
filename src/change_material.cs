/*
 * Recolours every material in the list with random HSV colours when change is called, unless
 * is_Changeable is false.
 */
using System.Collections.Generic;
using UnityEngine;

public class change_material : MonoBehaviour
{
    public List<Material> materials = new List<Material>();
    Color new_color;
    Color old;
    public bool is_Changeable = true;
    public bool diff;
    public void change()
    {

        if (is_Changeable)
        {

            // When diff is set, each material gets its own random colour; otherwise one colour is
            // drawn and shared by all of them.
            if (diff)
            {
                foreach (Material m in materials)
                {
                    new_color = Random.ColorHSV();
                    m.color = new_color;
                }
            }
            else
            {
                new_color = Random.ColorHSV();
                foreach (Material m in materials)
                {
                    m.color = new_color;
                }
            }
         
        }



    }
}
