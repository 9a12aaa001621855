/*
 * Drives the game through Host with the console start's line commands and checks Show's screen
 * text, the captured console output, PlayerPrefs and the saved level file. Before each test the
 * constructor captures the console, resets Store.paid and the platform, and boots into a new
 * temporary folder, so every test starts on level 1 with no skips and its own save folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//EACH TEST BOOTS THE GAME AS THE START DOES AND PLAYS LINES OF ITS INPUT
public class GameTests
{
	private StringWriter log = new StringWriter();

	public GameTests()
	{
		// Set before Boot so boot output is captured too.
		Console.SetOut(log);
		Store.paid = false;
		Application.platform = RuntimePlatform.Android;
		Host.Boot(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
	}

	private string Play(params string[] lines)
	{
		foreach(string line in lines)
		{
			Host.Run(line);
		}
		return Host.Show();
	}

	private void SetLevel(int level)
	{
		GameObject.Find("GameData").GetComponent<GameData>().SetLevel(level);
		Play("RestartBtn", "wait 2");
	}

	[Fact]
	public void StartLoadsTheLevel()
	{
		string s = Play("wait 1");
		Assert.Contains("LevelNo 1", s);
		Assert.Contains("panel Tip01", s);
		Assert.Contains("fade 0", s);
		Assert.Contains("A001 (0, 1, 0) r270", s);
		Assert.Contains("A005 (2, 1, 0) r0", s);
		Assert.Contains("analytics Game Start 1", log.ToString());
		Assert.DoesNotContain("panel Tip", Play("LevelUpBtn"));
		Assert.Contains("panel Tip03", Play("LevelUpBtn"));
	}

	[Fact]
	public void PlayerMovesPushesAndCrumbles()
	{
		Assert.Contains("A001 (1, 1, 0)", Play("key right"));
		Assert.Contains("A001 (1, 1, 0)", Play("key up"));
		// A touch near the top-right corner moves the player right, pushing A005 on a cell, and
		// A004 is gone within the half second after.
		string s = Play("touch 1400 1400");
		Assert.Contains("A001 (2, 1, 0)", s);
		Assert.Contains("A005 (3, 1, 0)", s);
		Assert.DoesNotContain("A004", s);
		Assert.Contains("A001 (2, 1, 0)", Play("LeftBtn"));
	}

	[Fact]
	public void SensorsGateTheExit()
	{
		// After SensorManager 1 the exit stays unlit; the first SensorManager -1 plays SENSOR-HIT,
		// and after the second the exit A003 is lit and the player has left (1, 1, 0).
		Play("LevelUpBtn", "SensorManager 1");
		string s = Play("key right");
		Assert.Contains("A001 (1, 1, 0)", s);
		Assert.DoesNotContain("lit", s);
		Assert.Contains("A001 (1, 1, 0)", Play("SensorManager -1"));
		Assert.Contains("sound SENSOR-HIT", log.ToString());
		s = Play("SensorManager -1");
		Assert.Contains("A003 (1, 0, 0) r0 lit", s);
		Assert.DoesNotContain("A001 (1, 1, 0)", s);
		Assert.Contains("sound EXIT-DOOR", log.ToString());
	}

	[Fact]
	public void ReachingTheExitLoadsTheNextLevel()
	{
		// Three steps reach the exit, yet level 2 shows only after the 4 s wait, and level 1 is
		// then stored as passed.
		Assert.Contains("LevelNo 1", Play("RightBtn", "RightBtn", "RightBtn"));
		Assert.Contains("LevelNo 2", Play("wait 4"));
		Assert.Equal(1, PlayerPrefs.GetInt("passed1", 0));
	}

	[Fact]
	public void TipsAndTheRateTipClose()
	{
		Assert.DoesNotContain("panel Tip01", Play("tipClose"));
		SetLevel(6);
		// From level 6, SkipUse opens RateTip and holds the level; rateTipOkay moves on to 7 and
		// opens the store page.
		string s = Play("SkipUse", "wait 4");
		Assert.Contains("panel RateTip", s);
		Assert.Contains("LevelNo 6", s);
		s = Play("rateTipOkay", "wait 4");
		Assert.Contains("LevelNo 7", s);
		Assert.Contains("analytics Rate Tip 1", log.ToString());
		Assert.Contains("open https://play.google.com/", log.ToString());
	}

	[Fact]
	public void LastLevelFinishesTheGame()
	{
		SetLevel(70);
		// Level 70 is the last of the 70 slots Host loads; skipping it shows FinishedGame, and
		// closing that goes to MenuScene, which Host builds empty.
		Assert.Contains("panel FinishedGame", Play("SkipUse"));
		Assert.Equal(1, PlayerPrefs.GetInt("archievement70", 0));
		Assert.Contains("scene MenuScene", Play("finishedGameClose", "wait 4"));
		Assert.Equal(1, PlayerPrefs.GetInt("passed70", 0));
	}

	[Fact]
	public void SkipPanelAndSkipUse()
	{
		string s = Play("SkipToggle");
		Assert.Contains("panel Skip", s);
		Assert.Contains("SkipQty 0", s);
		Assert.DoesNotContain("panel Skip", Play("SkipToggle"));
		Assert.Contains("LevelNo 2", Play("SkipUse", "wait 4"));
	}

	[Fact]
	public void MenuRestartAndExit()
	{
		Assert.Contains("panel MenuPanel", Play("MenuBtn"));
		Assert.DoesNotContain("panel MenuPanel", Play("MenuBtn"));
		Assert.Contains("A001 (0, 1, 0)", Play("key right", "RestartBtn", "wait 2"));
		Assert.Contains("scene MenuScene", Play("ExitBtn", "wait 1"));
	}

	[Fact]
	public void DustAndClouds()
	{
		Assert.DoesNotContain("panel Dust", Play("DustToggle"));
		Assert.DoesNotContain("panel Cloud", Play("CloudToggle"));
		Assert.Contains("panel Dust", Play("DustToggle"));
	}

	[Fact]
	public void SoundPlaysOnlyWhenOn()
	{
		Play("MenuBtn");
		Assert.Contains("sound MENU-SELECT", log.ToString());
		PlayerPrefs.SetInt("sound", 0);
		Play("RestartBtn", "wait 2");
		log.GetStringBuilder().Clear();
		Play("MenuBtn");
		Assert.DoesNotContain("sound", log.ToString());
	}

	[Fact]
	public void LevelChangeStopsAtOne()
	{
		Assert.Contains("LevelNo 1", Play("LevelDownBtn"));
		Assert.Contains("LevelNo 2", Play("LevelUpBtn"));
		Assert.Contains("LevelNo 1", Play("LevelDownBtn"));
	}

	[Fact]
	public void PlayVideoLogsOnly()
	{
		Play("PlayVideo");
		Assert.Contains("log Attempt", log.ToString());
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing()
	{
		// Store.paid is false, so the store answers unpaid and nothing is granted.
		Assert.Contains("SkipQty 0", Play("IAP1Btn", "IAP3Btn", "IAP10Btn", "IAPAdsBtn", "SkipToggle"));
		Assert.Contains("store skip10 unpaid", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("noAds", 0));
	}

	[Fact]
	public void PaidPurchasesAddSkips()
	{
		Store.paid = true;
		// 1 + 3 gives 4, then 10 more gives 14; the ads purchase sets noAds.
		Assert.Contains("SkipQty 4", Play("IAP1Btn", "IAP3Btn"));
		Assert.Contains("SkipQty 14", Play("IAP10Btn", "IAPAdsBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("noAds", 0));
	}

	[Fact]
	public void EditorPlacesTurnsDeletesAndSaves()
	{
		// With the editor camera at (7, 20, 7), a 1500 screen and size 7.5, ScreenToWorldPoint
		// gives 0.01 units a pixel: (350, 150) maps to x 3, z 1 and (350, 250) to z 2, matching
		// A005 at (3, 1, 2), which key r turns to 90.
		string s = Play("EditorBtn", "key 1", "SetEditSelected A005 1 1", "mouse 0 down 350 150", "mouse 0 hold 350 250", "mouse 0 up 350 250", "key r");
		Assert.Contains("panel EditPicker", s);
		Assert.Contains("LayerNo 1", s);
		Assert.Contains("camera (7, 20, 7)", s);
		Assert.Contains("A005 (3, 1, 2) r90", s);
		// Screen (50, 50) maps to x 0, z 0 and (250, 50) to x 2, z 0; after these clicks no A005
		// remains at either cell.
		s = Play("mouse 0 down 50 50", "mouse 0 up 50 50", "mouse 1 down 250 50", "EditorBtn");
		Assert.DoesNotContain("panel EditPicker", s);
		Assert.DoesNotContain("A005 (0, 1, 0)", s);
		Assert.DoesNotContain("A005 (2, 1, 0)", s);
		Assert.Contains("A005 (3, 1, 2) r90", s);
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "lvl1.json"));
		// Splitting gives one more part than matches, so one part after the first means exactly
		// one A005.
		Assert.Single(saved.Split("A005").Skip(1));
		Assert.Contains("\"name\":\"A005\",\"x\":3.0,\"y\":1.0,\"z\":2.0,\"r\":90.0", saved);
		Assert.Contains("A001 (2, 1, 0)", Play("key right", "key right"));
		Application.platform = RuntimePlatform.WebGLPlayer;
		Assert.DoesNotContain("A005 (2, 1, 0)", Play("RestartBtn", "wait 2"));
	}

	[Fact]
	public void SavedLevelLoadsBackAsItWas()
	{
		string before = Play("key right", "touch 1400 1400", "LvlSave");
		Assert.Contains("A005 (3, 1, 0)", before);
		// Only the object lines are compared, in screen order, so the restart must reload the
		// saved cells.
		Assert.Equal(Objects(before), Objects(Play("RestartBtn", "wait 2")));
	}

	private string[] Objects(string screen)
	{
		return screen.Split('\n').Where(l => l.StartsWith("A0")).ToArray();
	}
}
