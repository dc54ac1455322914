using UnityEngine;

/// <summary>
/// The level's sound player; Start publishes this instance through the static me field.
/// </summary>
public class AS : MonoBehaviour
{
	public static AS me;

	// Use this for initialization
	void Start ()
	{
		me = this;
	}

	public void Play(AudioClip clip)
	{
		audio.PlayOneShot(clip);
	}
}
