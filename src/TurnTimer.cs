using UnityEngine;

/// <summary>
/// Counts the active player's turn down; Game passes the turn when it runs out.
/// </summary>
public class TurnTimer : MonoBehaviour {
	public float turnTime = 60;
	public UIFeedback uiFeedback;
	private float timeLeft;
	
	void Start () {
		ResetTimer();
	}
	
	public void ResetTimer () {
		timeLeft = turnTime;
	}
	
	/// <summary>
	/// Called every Idle frame; true once the turn's time is used up.
	/// </summary>
	public bool UpdateTimer () {
		timeLeft -= Time.deltaTime;
		uiFeedback.UpdateTimer((int) timeLeft);
		return timeLeft <= 0;
	}
}
