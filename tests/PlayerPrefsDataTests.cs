/*
 * Checks that the unlocked level count never falls, and that a saved value is read back by a fresh
 * component using the same folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerPrefsDataTests
{
	static PlayerPrefsData Start(string folder)
	{
		Engine.Clear();
		Application.persistentDataPath = folder;
		GameObject cake = new GameObject("Cake") { tag = "Cake" };
		PlayerPrefsData data = cake.AddComponent<PlayerPrefsData>();
		Engine.Frame();
		return data;
	}

	[Fact]
	public void UnlockedCountOnlyRisesAndIsReadBackAfterSave()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		PlayerPrefsData data = Start(folder);
		data.SetUnlockedLevelCount(4);
		data.SetUnlockedLevelCount(2);
		Assert.Equal(4, data.GetUnlockedLevelCount());
		data.Save();

		Assert.Equal(4, Start(folder).GetUnlockedLevelCount());
	}
}
