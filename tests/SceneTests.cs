using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests {

	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	[Fact]
	public void Splash_requests_the_interstitial_then_loads_the_main_menu () {
		string output = Output (() => {
			Program.Build_Splash ();
			Clock.Run (3f);
		});
		Assert.Contains ("Sound: splash", output);
		Assert.Contains ("MoPub: interstitial requested for example-interstitial-id", output);
		Assert.Equal ("Main_MenuS", Application.loadedLevelName);
	}
}
