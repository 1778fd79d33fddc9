/*
 * Slides every GameObject in menu in or out together; each one must carry MNG_ShowHideItem, whose
 * Show or Hide starts that item's own movement.
 */
using UnityEngine;

public class MNG_MenuController : MonoBehaviour
{
    public GameObject[] menu;
    bool isShow = true;
  
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowController()
    {

            for (int i = 0; i < menu.Length; i++)
            {
                menu[i].GetComponent<MNG_ShowHideItem>().Show();

            }
            
    }

    public void HideController()
    {
            for (int i = 0; i < menu.Length; i++)
            {
                menu[i].GetComponent<MNG_ShowHideItem>().Hide();
            }
    }

}
