using UnityEngine;

[System.Serializable]
public class Bottom_right : MonoBehaviour
{
    // Use this for initialization
    public  void  Start()
    {
        
    }
    
    // Update is called once per frame
    public  void  Update()
    {
        
    }
    
    /// <summary>
    /// Sets the shared bottom-right flag; Car_parked wins only when all four corner flags are true.
    /// </summary>
    public  void  OnTriggerEnter( Collider collision  )
    {
        
        // Any non-car collider entering clears the flag.
        if(collision.gameObject.tag=="PlayerCar")
	       {
            Car_parked._rightbottom=true;
		}
        else
	 		Car_parked._rightbottom=false;
    }
}
