using UnityEngine;

public class EndLevelLoad : MonoBehaviour 
{
	public float EndTime;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Invoke ("END", EndTime);
	}
	void END()
	{
		 // Scene index 0 is the first scene in the build settings.
		 Application.LoadLevel (0);
	}
}
