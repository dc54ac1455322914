// The host's part of Unity: loads MainMenu and runs SECONDS of game time in frames of 0.02 s, fed
// with input lines "TIME NAME VALUE" from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float frameTime = 0.02f;

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		float seconds = float.Parse(args[0]);
		var inputs = new List<(float time, string name, float value)>();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
			{
				continue;
			}
			if(words.Length != 3)
			{
				throw new FormatException("expected TIME NAME VALUE: " + line);
			}
			inputs.Add((float.Parse(words[0]), words[1], float.Parse(words[2])));
		}
		inputs = inputs.OrderBy(input => input.time).ToList();

		Engine.loadLevel = Scenes.Load;
		Application.LoadLevel("MainMenu");
		int next = 0;
		int frames = (int)Math.Round(seconds / frameTime);
		for(int frame = 0; frame < frames; frame++)
		{
			// Half a frame of slack keeps float rounding from holding an input back a frame.
			for(; next < inputs.Count && inputs[next].time <= (frame + 0.5f) * frameTime; next++)
			{
				Engine.SetInput(inputs[next].name, inputs[next].value);
			}
			Engine.RunFrame(frameTime);
			if((frame + 1) % 50 == 0)
			{
				Report((frame + 1) * frameTime);
			}
		}
	}

	static void Report(float time)
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		string state = "";
		if(player != null)
		{
			Vector3 pos = player.transform.position;
			state = string.Format(" player ({0:0.0}, {1:0.0}) power {2} game over {3}", pos.x, pos.y, player.GetComponent<Ship>().power, LevelManager.manager.gameover);
		}
		Console.WriteLine("{0,6:0.00}s {1}:{2} | ships {3} planets {4} smaller {5}", time, Application.loadedLevelName, state, Scores.shipsDestroyed, Scores.planetsDestroyed, Scores.smallersDestroyed);
	}
}
