/*
 * Checks the ranking queries on the time-attack pages, the sectioned config download and the file
 * downloader against replies that Serve gives for each request path and query. A null reply stands
 * for a missing resource and is reported as a 404. Ranking answers three exact requests, which are
 * built from the device id and the TimeAttackStep key. OpenTimeAttack reaches the time-attack page
 * and waits two frames for its queries to come back.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The ranking queries, the remote config and the downloads, against a listener behind the proxy.
/// </summary>
public class NetworkTests : Scene
{
	/// <summary>
	/// Ranking compares whole request strings, so any change to this query or its parameter order
	/// makes the match fail and the reply null.
	/// </summary>
	static readonly string device = "id=" + SystemInfo.deviceUniqueIdentifier + "&key=TimeAttackStep";

	/// <summary>
	/// The top-rank reply lists two entries although count=1 is asked for. The result page is
	/// expected to show the first one, 40.
	/// </summary>
	static string Ranking(string url)
	{
		if(url == "/RP3D/GetDataRank?" + device) return "{\"r\": \"y\", \"rank\": \"3\"}";
		if(url == "/RP3D/GetData?" + device) return "{\"r\": \"y\", \"value\": \"21\"}";
		if(url == "/RP3D/GetDataTopRank?key=TimeAttackStep&count=1") return "[{\"r\": \"y\", \"id\": \"a\", \"value\": \"40\"}, {\"r\": \"y\", \"id\": \"b\", \"value\": \"30\"}]";
		return null;
	}

	/// <summary>
	/// The background press goes straight through MenuScene, without Press's extra frame, and two
	/// frames at the end let the page's requests finish.
	/// </summary>
	static void OpenTimeAttack()
	{
		MenuScene.Start();
		MenuScene.Send("01_MainBG OnPress true");
		MenuScene.Send("Theme ClickTimeAttack");
		Frames(2);
	}

	[Fact]
	public void TimeAttackPageAndResultShowTheServersReplies()
	{
		// The local best is 12 while the server's stored value is 21. The page shows the server's
		// 21 as Step, but the result shows the local 12 as BestStep.
		Prefs("TimeAttackStep=12");
		Serve(Ranking);
		OpenTimeAttack();
		Assert.Equal("21", Text("Step"));
		Assert.Equal("3", Text("Rank"));

		MenuScene.Send("TimeAttack ClickStart");
		Frames(2);
		Assert.Equal("12", Text("BestStep"));
		Assert.Equal("3", Text("Rank"));
		Assert.Equal("40", Text("WorldBest"));
	}

	[Fact]
	public void ARefusedQueryLeavesTheLabels()
	{
		// Every reply has r set to n, so its rank and value of 9 are ignored and all labels keep
		// their dash.
		Serve(url => "{\"r\": \"n\", \"rank\": \"9\", \"value\": \"9\"}");
		OpenTimeAttack();
		Assert.Equal("-", Text("Step"));
		Assert.Equal("-", Text("Rank"));
		MenuScene.Send("TimeAttack ClickStart");
		Frames(2);
		Assert.Equal("-", Text("WorldBest"));
	}

	[Fact]
	public void ConfigIsDownloadedAndParsedBySection()
	{
		// The text has a key before any section, a commented line, a value holding "=" and "?", a
		// repeated key and an empty value. So top is read under the empty section name, url keeps
		// everything after its first "=", the later level 7 beats 5, and the empty value gives 0
		// through GetInt.
		Serve(url => url == "/RP3D/RP3D_Mini/Android/Config.txt" ? "top=1\n[Main]\n# level=0\nurl=http://a.example/?x=1\nlevel=5\nlevel=7\n\n[Ads]\nlevel=3\nempty=\n" : null);
		NGConfig config = new GameObject("Config").AddComponent<NGConfig>();
		string error = "not called";
		// error starts as a non-null marker, so the Null assert proves the callback ran and passed
		// null on success.
		config.StartCoroutine(config.Download(e => error = e));
		Frames(2);
		Assert.Null(error);
		Assert.Same(config, NGConfig.instance);
		Assert.Equal("1", config.GetValue("", "top"));
		Assert.Equal("http://a.example/?x=1", config.GetValue("Main", "url"));
		Assert.Equal(7, config.GetInt("Main", "level"));
		Assert.Equal(3, config.GetInt("Ads", "level"));
		Assert.Equal(0, config.GetInt("Ads", "empty"));
		Assert.Null(config.GetValue("Main", "missing"));
	}

	[Fact]
	public void AMissingConfigIsReportedAndStoresNothing()
	{
		// With no reply, the callback gets an error starting with 404 and no section is stored.
		Serve(url => null);
		NGConfig config = new GameObject("Config").AddComponent<NGConfig>();
		string error = null;
		config.StartCoroutine(config.Download(e => error = e));
		Frames(2);
		Assert.StartsWith("404", error);
		Assert.Null(config.GetValue("Main", "level"));
	}

	[Fact]
	public void DownloadsAreSavedAndFailuresCounted()
	{
		// Serve is handed only the path, so b.txt is saved as "data of /b.txt". The missing file
		// counts as the one failure and is not written.
		Serve(url => url.EndsWith("missing.bin") ? null : "data of " + url);
		NG.FileManager files = new GameObject("Files").AddComponent<NG.FileManager>();
		int failed = -1;
		List<string> urls = new List<string> { "http://files.example/a.txt", "http://files.example/missing.bin", "http://files.example/b.txt" };
		files.StartCoroutine(files.DownloadData(urls, dir + "/", n => failed = n));
		Frames(8);
		Assert.Equal(1, failed);
		Assert.Equal("2/3", files.downloadRate);
		Assert.Equal("data of /b.txt", File.ReadAllText(Path.Combine(dir, "b.txt")));
		Assert.False(NG.FileManager.Exist(Path.Combine(dir, "missing.bin")));
	}
}
