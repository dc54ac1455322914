using UnityEngine;

/// <summary>
/// Sets up its sprite animation and pushes itself left once at spawn.
/// </summary>
public class PowerUp : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		var uvAnim = GetComponent<UVAnimation>();
		uvAnim.SetAnimation(new Vector2(0.140625f, 0), new Vector2(0.125f, 0.125f), 0.015625f, 1, true, false, .5f, "PowerUp");
		// One impulse only; the power-up then drifts left with no further driving force.
		rigidbody.AddForce(Vector3.left * 50f, ForceMode.Impulse);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
