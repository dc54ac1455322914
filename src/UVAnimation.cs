using UnityEngine;

/// <summary>
/// Steps a sprite sheet's frames through the renderer's texture offset; frames lie side by side,
/// spacing apart.
/// </summary>
public class UVAnimation : MonoBehaviour
{
	/// <summary>
	/// Name of the sheet the frames are cut from.
	/// </summary>
	public string sheet;
	private int frame;

	private Vector2 start;
	private Vector2 frameSize;
	private float spacing;
	private int lastFrame;
	private bool loop;
	private bool pingPong;
	private float frameTime;
	private int direction = 1;
	private float timer;

	public void SetAnimation(Vector2 start, Vector2 frameSize, float spacing, int lastFrame, bool loop, bool pingPong, float frameTime, string name)
	{
		this.start = start;
		this.frameSize = frameSize;
		this.spacing = spacing;
		this.lastFrame = lastFrame;
		this.loop = loop;
		this.pingPong = pingPong;
		this.frameTime = frameTime;
		sheet = name;
		frame = 0;
		direction = 1;
		timer = 0;
		renderer.material.mainTextureScale = frameSize;
		ShowFrame();
	}

	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		if(timer < frameTime)
		{
			return;
		}
		timer -= frameTime;
		int next = frame + direction;
		if(next < 0 || next > lastFrame)
		{
			// One that does not loop stays on its last frame.
			if(!loop)
			{
				return;
			}
			if(pingPong)
			{
				direction = -direction;
				next = frame + direction;
			}
			else
			{
				next = 0;
			}
		}
		frame = next;
		ShowFrame();
	}

	void ShowFrame()
	{
		renderer.material.mainTextureOffset = new Vector2(start.x + frame * (frameSize.x + spacing), start.y);
	}
}
