using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays the track: the first section on ResetGame, then one section per crossing in the way taken.
/// Section prefabs are ordered easiest first; each difficulty step unlocks one more of them.
/// </summary>
public class SectionsGenerator : MonoBehaviour {
	public static SectionsGenerator instance;

	public Transform[] sections;
	public float difficultyStep = 500;
	public float nextDiffChange;
	int difficulty = 0;
	Transform current;
	List<Transform> laid = new List<Transform>();

	void Awake()
	{
		instance = this;
	}

	public void ResetGame()
	{
		foreach(Transform section in laid)
		{
			if(section != null) Destroy(section.gameObject);
		}
		laid.Clear();
		difficulty = 0;
		nextDiffChange = difficultyStep;
		current = Lay(sections[0], transform.position, transform.rotation);
		CharacterController.instance.Reset();
		CameraFollowing.instance.Reset();
	}

	public void ChangeDifficulty()
	{
		if(difficulty < sections.Length - 1) difficulty++;
		nextDiffChange += difficultyStep;
	}

	/// <summary>
	/// Lays the next section at the current one's crossing, straight on for way 0, turned right for
	/// 1 and left for 2, and retires the section left behind.
	/// </summary>
	public static void GenStack(int way)
	{
		Transform center = instance.current.FindChild("Center");
		Quaternion turn = Quaternion.Euler(0, way == 1 ? 90 : (way == 2 ? -90 : 0), 0);
		Transform old = instance.current;
		instance.current = instance.Lay(instance.sections[Random.Range(0, instance.difficulty + 1)], center.position, center.rotation * turn);
		old.GetComponent<Section>().DelayedKill();
		// The first crossings count as tutorial steps, each with its hint where there is one.
		if(Globals.instance.tutorial <= 5)
		{
			Globals.instance.tutorial++;
			if(Globals.instance.tutorial < GameScreen.instance.tutorials.Length)
				GameScreen.instance.ShowTutorial(Globals.instance.tutorial);
		}
	}

	Transform Lay(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform section = (Transform)Instantiate(prefab, position, rotation);
		laid.Add(section);
		return section;
	}
}
