using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host's scene fresh, with its own settings file, and drives it by commands.</summary>
public abstract class Scene
{
	readonly string prefs = Path.GetTempFileName();
	protected Host host;

	protected CharacterController runner { get { return CharacterController.instance; } }
	protected int heading { get { return Mathf.RoundToInt(host.player.transform.eulerAngles.y) % 360; } }

	/// <summary>Starts with the saved settings given as "key=value;key=value"; returns what the
	/// player sees first.</summary>
	protected string Start(string saved = "")
	{
		File.WriteAllText(prefs, saved.Replace(';', '\n'));
		return Restart();
	}

	/// <summary>Starts again with the settings the last start kept.</summary>
	protected string Restart()
	{
		host = new Host(prefs);
		return host.Changes();
	}

	protected string Do(params string[] commands) { return string.Concat(commands.Select(host.Do)); }
	protected string See(string key) { return host.State().TryGetValue(key, out string value) ? value : null; }
	protected IEnumerable<GameObject> Live(string name) { return Engine.Objects.Where(o => o.name == name); }
}
