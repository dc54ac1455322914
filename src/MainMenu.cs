using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetButtonDown fires only on the press frame, so a held button does not retrigger.
		if(Input.GetButtonDown("XButton"))
		{
			Application.LoadLevel("Intro");
		}
	}
}
