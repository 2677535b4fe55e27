using UnityEngine;

[System.Serializable]
public class Bottom_left : MonoBehaviour
{
    public bool hi;

    // Use this for initialization
    public  void  Start()
    {
        
    }
    
    // Update is called once per frame
    public  void  Update()
    {
        
    }
    
    /// <summary>
    /// Sets the shared bottom-left flag; Car_parked wins only when all four corner flags are true
    /// at once.
    /// </summary>
    public  void  OnTriggerEnter( Collider collision  )
    {
        
        // Any other tagged collider entering clears the flag, even if the car is still inside.
        if(collision.gameObject.tag=="PlayerCar")
		{
            Car_parked._leftbottom=true;
			hi=true;
       }
        else
		 Car_parked._leftbottom=false;
    }
}
