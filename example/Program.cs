// The start: does Unity's part and no more. It loads the scene, runs the player loop in frames of
// 1/60 s and, once the lobby has opened, taps its left half as a player would.
using System;
using System.Threading;
using UnityEngine;

class Program
{
	const float frameLength = 1 / 60f;

	static void Main()
	{
		Scene scene = Scene.Build();
		Console.WriteLine("Lobby: its two halves slide to the middle");
		while (!Application.hasQuit)
		{
			PlayerLoop.Step(frameLength);
			if (scene.lobby.gameObject.activeSelf && scene.lobby.leftListener.onClick != null)
			{
				// ControlPanel.Awake runs the package-name check here, which holds on this machine.
				Console.WriteLine("Lobby open: tapping its left half to open the game");
				scene.lobby.leftListener.gameObject.SendMessage("OnClick");
			}
			Thread.Sleep(TimeSpan.FromSeconds(frameLength));
		}
	}
}
