using UnityEngine;

[System.Serializable]
public class Top_right : MonoBehaviour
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
    /// Sets the shared top-right flag that Car_parked checks with the other three corners.
    /// </summary>
    public  void  OnTriggerEnter( Collider collision  )
    {
        
        // A non-car collider entering resets the flag to false.
        if(collision.gameObject.tag=="PlayerCar")
		Car_parked._righttop=true;
				else
				Car_parked._righttop=false;
    }
}
