using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for the HUD elements, which other code fills in.
/// </summary>
public class HudScript : MonoBehaviour {
	
public Text YesText;
public Text CountDownText;
public Slider MashBar;
public Button ButtonDisplayer;
	
// Use this for initialization
private void Start () {
}

// Update is called once per frame
private void Update () {
	
}

}
