/*
 * Makes a button that, unless it is the exit button, pulses between its starting scale and 10%
 * larger using iTween; releasing the mouse on it either quits the application or opens a store
 * page.
 */
using UnityEngine;
using System.Collections;

public class UpgradeButton : MonoBehaviour
{
    public bool isExitButton;
    
    float initialScaleX;

    float initialScaleY;

    GameObject ThisGO;

    // Use this for initialization
    void Start()
    {
    if (!isExitButton)
       {
        // GameObject.Find returns the first object with this name, which gives the base scale; the
        // tween itself is applied to gameObject.
        ThisGO = GameObject.Find(this.name);
        initialScaleX = ThisGO.transform.localScale.x;
        initialScaleY = ThisGO.transform.localScale.y;
    
        Hashtable htargs = new Hashtable();
        // z is fixed at 1, and pingPong plays each one-second leg back and forth without end after
        // a 0.1 s delay.
        htargs.Add("scale", (new Vector3(initialScaleX * 1.1f,initialScaleY * 1.1f, 1)));
        htargs.Add("easeType", iTween.EaseType.easeOutSine);
        htargs.Add("loopType", "pingPong");
        htargs.Add("delay", 0.1);
        htargs.Add("time", 1);
        iTween.ScaleTo(gameObject, htargs);
       }
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void OnMouseUp()
    {

        if (isExitButton)
        {
            // Application.Quit has no effect inside the editor.
            Application.Quit();
        }
        else
        {
                 
             Application.OpenURL("https://play.google.com/store/apps/details?id=com.tornelia.bikedownhill");
        }
    }

}
