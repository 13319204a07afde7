using UnityEngine;

public class Crouch : MonoBehaviour
{
	
	private float crouchHeight = 0; //The height of the player when crouching.
	private float standardHeight = 0; //The height of the player when standing.
	/// <summary>
	/// This is static, so it is shared by every instance; Run and this script read it directly.
	/// </summary>
	public static bool crouching; //If the player is crouching or not.
	private CharacterController controller; //Stores the character controller component.
     private object controller2;
	public GameObject mainCamera;
	public bool Can = true;
	public bool Doo;
	
	public virtual void Start () 
	{//The script runs these cmds when the game starts. We're storing the char controller comp, and
	       controller = GetComponent<CharacterController>(); //inputting the two different height parameters. Also don't crouch from the start.
	       standardHeight = controller.height;
	       // Half height; with a height of 2, the crouched height is 1.
	       crouchHeight = controller.height / 2;
	       crouching = false;
	}
	public RaycastHit hit;
	public virtual void Update() 
	{
		// The flag is copied to CharacterMotor before the toggle below, so the motor sees the
		// state from before this frame's key press.
		CharacterMotor.isCrouch = crouching;
	
		if(CharacterMotor.isCrouch)
		{
			// Anything within 1 unit above blocks toggling, so the player cannot stand up under a
			// ceiling.
			if (Physics.Raycast (transform.position, Vector3.up, out hit, 1)) 
		{
       		if (hit.collider.gameObject)
       			Can = false; 
       		else
       			Can = true;
       	}
       	else
       			Can = true;
       	}
       	
       	if(Can)
        if (Input.GetKeyDown("c")) //If you press the key you set for crouching...
        {
             if (crouching == true)
             	{ //If you're already crouching... 
	                  controller.height = standardHeight; //Make the controller stand up.
	                  // Center 0 when standing; with a height of 2 the bottom sits at -1.
	                  controller.center = new Vector3(0, 0, 0);
	                  mainCamera.GetComponent<Animation>().CrossFade("CrOff");
	                  crouching = false; //And store that you are no longer crouching.
                }
                else if (crouching == false)
                { //If you're not crouching...
                	crouch();
                } 
                
        }

    }
    
    /// <summary>
    /// Can is checked here too, so callers outside Update are blocked the same way.
    /// </summary>
    public virtual void crouch()
{
if(Can)
{
		      		controller.height = crouchHeight; // make the controller crouch.
		    		// Shifting down by 0.5 keeps the bottom at -1 when a height of 2 is halved:
		    		// -0.5 - 0.5.
		    		controller.center = new Vector3(0, -0.5f, 0);

		    		mainCamera.GetComponent<Animation>().CrossFade("CrOn");
		    		crouching = true; //and store that you are crouching.
}
	
}
}
