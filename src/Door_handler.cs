using UnityEngine;

public class Door_handler : MonoBehaviour {
    public bool tripped;
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
	   // Destroys the whole GameObject, removing the door once tripped is set.
	   if (tripped)
       {
           Destroy(this.gameObject);
       }
	}
}
