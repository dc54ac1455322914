using UnityEngine;

/// <summary>
/// Shows the failure banner frame from the GameOver sheet.
/// </summary>
public class YouDidnt : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		var uvAnim = GetComponent<UVAnimation>();
		uvAnim.SetAnimation(new Vector2(0f, 0.828125f), new Vector2(1f, 0.125f), 0.015625f, 0, false, false, 0.0f, "GameOver");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
