using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and its save below the working folder: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game, as `dotnet run` makes it, in a folder of its own (or a given one), with the
/// statics as a new process has them and the output kept.
/// </summary>
public sealed class Play : IDisposable {

	static readonly List<(FieldInfo, object)> fresh = typeof(Game).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

	public readonly string folder;
	public readonly StringWriter output = new StringWriter();
	public readonly Game game;
	readonly TextWriter console = Console.Out;

	public Play(string folder = null) {
		foreach ((FieldInfo field, object value) in fresh) {
			value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
			field.SetValue(null, value);
		}
		this.folder = folder ?? Directory.CreateTempSubdirectory("wargame").FullName;
		Directory.SetCurrentDirectory(this.folder);
		Console.SetOut(output);
		game = new Game();
	}

	public string Save => Path.Combine(folder, "C:/Games/War Game/War Game 1/");

	// Runs the commands; returns what they printed.
	public string Do(params string[] commands) {
		int from = output.ToString().Length;
		foreach (string command in commands) {
			game.Command(command);
		}
		return output.ToString().Substring(from);
	}

	public string Screen => string.Join("|", Engine.screen);

	public GameObject[] Tagged(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();

	public GameObject Player => GameObject.FindWithTag("Player");

	// Runs frames until an enemy has spawned.
	public GameObject FirstEnemy() {
		for (int frame = 0; frame < 500 && Tagged("Enemy").Length == 0; frame++) {
			Do("wait 0.02");
		}
		return Tagged("Enemy").First();
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.SetCurrentDirectory(Path.GetTempPath());
		if (Directory.Exists(folder)) {
			Directory.Delete(folder, true);
		}
	}
}
