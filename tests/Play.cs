// Each test plays in a fresh world with its own save folder, through the host's scenes and commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state (Engine, Console output, Application paths, Random), so parallel runs
/// are turned off for the assembly.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// Each test gets a new folder, so no save file carries over between tests. Dispose deletes the
	/// folder.
	/// </summary>
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "pockethunter-tests", Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		Application.systemLanguage = SystemLanguage.English;
		UnityEngine.Random.InitState(7);
		// This field is static, so without this line the previous test's kill count would carry
		// into this one.
		typeof(MobHpBar).GetField("MobsJustKilled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Scenes.Register();
		Console.SetOut(output);
	}

	// No script may throw while a test plays.
	public void Dispose()
	{
		Console.SetOut(console);
		string[] errors = Engine.Errors.ToArray();
		Engine.Reset();
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
		// The assert comes last so the console is restored and the folder removed even when it
		// fails.
		Assert.Empty(errors);
	}

	// Runs host command lines; returns what they printed.
	protected string Do(params string[] lines)
	{
		// Clearing first makes each Do return only the output of its own lines.
		output.GetStringBuilder().Clear();
		foreach (string line in lines) Commands.Run(line);
		return output.ToString();
	}

	protected static RzPlayerPrefs Prefs { get { return RzPlayerPrefs.Instance; } }

	protected static GameObject Obj(string name) { return Engine.SceneObjects.First(go => go.name == name); }

	protected static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }

	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }

	protected static int Count(string name) { return Engine.SceneObjects.Count(go => go.name == name); }

	// Loads the play scene as a player would find it, with the save already holding what the test sets.
	protected void PlayWith(Action<RzPlayerPrefs> setUp = null)
	{
		// This runs before the scene loads, so the scene starts from these values.
		if (setUp != null) setUp(Prefs);
		Do("scene ScenePlay");
	}
}
