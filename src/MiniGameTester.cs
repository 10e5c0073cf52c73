using UnityEngine;

public class MiniGameTester : MonoBehaviour {
private MiniGame _miniGame;

// Use this for initialization
private void Start () {
	_miniGame = FindObjectOfType<MiniGame>();
}

// Update is called once per frame
private void Update () {
	// After a win or loss, destroys the game object and drops the reference, so the log stops
	// after that frame.
	if (_miniGame) {
		Debug.Log("MinigameCurrentState: " + _miniGame.GetState());
		if (_miniGame.GetState() == MiniGame.STATE.WON || _miniGame.GetState() == MiniGame.STATE.LOST) {
			Destroy(_miniGame.gameObject);
			_miniGame = null;
		}
	}
}
}
