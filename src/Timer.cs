/*
 * Counts down two minutes on its TextMesh and sets the static timeup flag when minutes reaches -1,
 * which Car_parked reads to show the time-up screen. Clock takes one second each time the
 * hundredths counter runs out, and Update stops calling it once timeup is set.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Timer : MonoBehaviour
{
    public int minutes;

    public int seconds;

    public float miliseconds;

    public TextMesh timer;

    public static bool timeup;

    // Use this for initialization
    public  void  Start()
    {
        timer= (TextMesh)GetComponent(typeof(TextMesh)); 
        minutes=2;
        seconds=0;
        miliseconds=0;
        timeup=false;
    }

    // Update is called once per frame
    public  void  Update()
    {
        if(timeup==false)
            Clock();

        if(minutes==-1)
        {
            timeup=true;
            
        }
        else
        {
            timeup=false;
        }

    }

    public  void  Clock()
    {
       
        // First call: minutes 2, seconds 0 becomes 1:59. At 0:0 the next tick makes minutes -1 and
        // seconds 59, the text shows -1:59, and Update then sets timeup.
        if(miliseconds<=0)
        {
           
            if(seconds<=0)
            {
                
                minutes--;
                seconds=59;
            }
            else if(seconds>=0)
            {
                
                seconds--;
            }
            
            miliseconds=100;
        }
        
        // miliseconds counts hundredths, falling by 100 per second of deltaTime.
        miliseconds=miliseconds-Time.deltaTime*100;
        
        int milisec=(int)miliseconds;
        
        timer.text=string.Empty+minutes+":"+seconds+":"+milisec;
        
    }
}
