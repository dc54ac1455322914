using UnityEngine;

/// <summary>
/// Shows the death banner frame from the GameOver sheet.
/// </summary>
public class YouDied : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		var uvAnim = GetComponent<UVAnimation>();
		uvAnim.SetAnimation(new Vector2(0f, 0.6875f), new Vector2(0.5f, 0.125f), 0.015625f, 0, false, false, 0.0f, "GameOver");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
