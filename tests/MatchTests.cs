/*
 * Exercises in-match components by opening prefabs or adding components, advancing time with Run
 * and asserting on the resulting objects, PlayerPrefs, statics and recording members such as
 * Application.openedURLs, AudioSource.oneShots, Analytics.events and GUI.labels. The components
 * covered are effect overlays, sound, the sliding menu, rate-us, dialogs, the daily reward, level
 * and tournament state, stats, mode selection, opponent spawning and small animation helpers. Each
 * Fact builds its own objects. The nested MessageReceiver stands in as a target for messages that
 * components send to other objects.
 */
using System;
using System.Linq;
using Xunit;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class MatchTests : GameTest
{
	/// <summary>
	/// Records messages by method name; -1 in either field means that message never arrived.
	/// </summary>
	class MessageReceiver : MonoBehaviour
	{
		public float hue = -1;
		public int idle = -1;
		void SetHue(float h) { hue = h; }
		/// <summary>
		/// Stores the child count at call time, so Opponent can check that the spawned model was
		/// already parented (expecting 1) when the idle message came.
		/// </summary>
		void playIdleAnimation() { idle = transform.childCount; }
	}

	/// <summary>
	/// Creates a bare GameObject with the given name and attaches T, so tests can refer to the
	/// object by that name.
	/// </summary>
	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void Blood()
	{
		var m = Open<InGameEffectsMenuManager>("InGameEffectsMenuManager");
		GameObject own = m.ownPlayerBlood, opp = m.opponentPlayerBlood, low = m.ownPlayerLowPowerBlood;
		Run(1);
		Assert.False(own.activeSelf || opp.activeSelf || low.activeSelf);
		// Both flashes start together; the assertions expect them still hidden at 0.15, shown by
		// 0.25 (0.15 + 0.1) and hidden again with zero image alpha by 1.0.
		m.displayOwnPlayerBoold(); m.displayOpponentPlayerBoold();
		Run(0.15f);
		Assert.False(own.activeSelf || opp.activeSelf);
		Run(0.1f);
		Assert.True(own.activeSelf && opp.activeSelf);
		Run(0.75f);
		Assert.False(own.activeSelf || opp.activeSelf);
		Assert.Equal(0, own.GetComponent<Image>().color.a);
		m.displayOwnLowPowerSprite();
		Assert.True(low.activeSelf);
		m.hideOwnLowPowerSprite();
		Assert.False(low.activeSelf);
		// A second manager is expected to remove itself, leaving the first one as the static
		// instance.
		var m2 = Open<InGameEffectsMenuManager>("InGameEffectsMenuManager");
		Run(0);
		Assert.True(m2 == null);
		Assert.Same(m, InGameEffectsMenuManager.instance);
	}

	[Fact]
	public void Sounds()
	{
		// Background music is expected to play on open and stop once SoundEffectManager starts the
		// crowd loop.
		var music = Open<AudioSource>("BackgroundMusicController");
		Run(0);
		Assert.True(music.isPlaying);
		var s = Open<SoundEffectManager>("SoundEffectManager");
		Run(0);
		Assert.False(music.isPlaying);
		Assert.True(s.crowdSoundBG.isPlaying);
		// oneShots holds the clips passed in order: the bell clip first, then one clip from the
		// death array.
		var shots = s.GetComponent<AudioSource>().oneShots;
		s.playBellSoundClip();
		s.playPlayerDeathSound();
		Assert.Same(s.bellSoundClip, shots[0]);
		Assert.Contains(shots[1], s.deathSoundClip);
		Assert.True(s.crowdCheeringVictory.isPlaying);
		// With SOUND_ON at 0, every play call below is expected to be silent: oneShots stays at
		// the two earlier entries, and neither the looping sources nor the music play.
		PlayerPrefs.SetInt("SOUND_ON", 0);
		s.stopCrowdSoundBG(); s.crowdCheeringVictory.Stop();
		s.playCrowdSoundBG(); s.playBellSoundClip(); s.playPlayerDeathSound(); s.playHeartBeatSound();
		BackgroundMusicController.instance.play();
		Assert.Equal(2, shots.Count);
		Assert.False(s.crowdSoundBG.isPlaying || s.crowdCheeringVictory.isPlaying || s.heartBeatSound.isPlaying || music.isPlaying);
	}

	[Fact]
	public void Sliding()
	{
		var m = Open<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesSlidingMenuManager");
		Run(1);
		Transform bg = m.slidingBackground.transform;
		// The closed x is -334.9; after the knob click, time is paused and the backdrop shown at
		// 0.5, and the buttons appear with x at 28.18 by 0.8.
		Assert.Equal(-334.9f, bg.localPosition.x);
		m.knobArrowButtonClicked();
		Run(0.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(m.transparentBackgroudImage.activeSelf);
		Assert.False(m.rateUsButton.activeSelf);
		Run(0.3f);
		Assert.Equal(28.18f, bg.localPosition.x);
		Assert.True(m.rateUsButton.activeSelf && m.facebookButton.activeSelf);
		m.rateusButtonClicked();
		Assert.EndsWith(AdConstants.packageName, Application.openedURLs.Single());
		Assert.Equal(1, PlayerPrefs.GetInt("USER_RATED_APP"));
		// A second knob click closes the menu at once, restoring timeScale 1 without advancing
		// time.
		m.knobArrowButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.False(m.rateUsButton.activeSelf || m.facebookButton.activeSelf || m.transparentBackgroudImage.activeSelf);
	}

	[Fact]
	public void SlidingInMatch()
	{
		// In the match scene, opening the sliding menu hides the joystick clone and closing it
		// shows the joystick again.
		PlaceMatchScene();
		var j = Find("MobileJoystick(Clone)");
		var m = Open<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesSlidingMenuManager");
		m.knobArrowButtonClicked();
		Assert.False(j.activeSelf);
		m.knobArrowButtonClicked();
		Assert.True(j.activeSelf);
	}

	[Fact]
	public void RateUs()
	{
		// R is the prefab path and store the prefix from which every expected URL is built.
		const string R = "SubMenus/RateUsMenuListener", store = "https://play.google.com/store/apps/details?id=";
		Open<RateUsMenuListener>(R).LaterButtonClicked();
		Run(0);
		Assert.False(Exists("RateUsMenu(Clone)") || PlayerPrefs.HasKey("USER_RATED_APP"));
		Open<RateUsMenuListener>(R).RateNowButtonClicked();
		Run(0);
		Assert.Equal(store + AdConstants.packageName, Application.openedURLs.Single());
		Assert.Equal(1, PlayerPrefs.GetInt("USER_RATED_APP"));
		Assert.False(Exists("RateUsMenu(Clone)"));
		// OpenUrlOnButtonClick prepends the same store prefix to androidURL, so "a.b" yields store
		// + "a.b".
		var u = Add<OpenUrlOnButtonClick>("U");
		u.androidURL = "a.b";
		u.SendMessage("OnClick");
		Assert.Equal(store + "a.b", Application.openedURLs.Last());
	}

	[Fact]
	public void Dialogs()
	{
		// The static texts are set before opening, because the dialogs are expected to copy them
		// into their labels.
		KnockoutSummaryManager.descriptionText = "K";
		NoVideoAlertDialogManager.descriptionText = "N";
		var k = Open<KnockoutSummaryManager>("SubMenus/KnockoutSummaryManager");
		var n = Open<NoVideoAlertDialogManager>("SubMenus/NoVideoAlertDialogManager");
		Run(0);
		Assert.Equal("K", k.descriptionLabel.text);
		Assert.Equal("N", n.description.text);
		k.okButtonClicked(); n.okButtonClicked();
		Run(0);
		Assert.False(Exists("KnockoutSummary(Clone)") || Exists("NoVideoAlertDialog(Clone)"));
	}

	[Fact]
	public void DailyReward()
	{
		var d = Open<DailyRewardsScript>("Menus/DailyRewardsScript");
		Button b = d.dailyChallengeButton.GetComponent<Button>();
		// A timestamp one day old, in the default DateTime string form, used to make the stored
		// PlayDate look expired.
		string old = DateTime.Now.AddDays(-1).ToString();
		Run(0);
		Assert.False(b.enabled);
		Assert.StartsWith("Time : 23 : 59", d.remainingTime.text);
		Assert.True(PlayerPrefs.HasKey("PlayDate"));
		PlayerPrefs.SetString("PlayDate", old);
		d.dayCheck();
		Run(0);
		Assert.True(b.enabled);
		Assert.Equal("Reward Available", d.remainingTime.text);
		d.playDailyChallengeButton();
		Run(0);
		Assert.False(b.enabled);
		Assert.Equal("DailyBonus", Analytics.events.Last().name);
		// After PlayDate expires again, clearAllRewardsData is expected to leave the button
		// disabled even though dayCheck re-enabled it.
		PlayerPrefs.SetString("PlayDate", old);
		d.dayCheck();
		d.clearAllRewardsData();
		Run(0);
		Assert.False(b.enabled);
	}

	[Fact]
	public void Levels()
	{
		var l = Open<LevelSelectionManager>("LevelSelectionManager");
		l.setSelectedOwnTeam("BRA");
		Run(0);
		Assert.Equal("BRA", l.selectedOwnCountry);
		// Continent 0 lists two teams; index 6, past the table, returns two empty strings instead
		// of throwing.
		Assert.Equal(new[] { "USA", "MEX" }, LevelSelectionManager.teamsForContinent(0));
		Assert.Equal(new[] { "", "" }, LevelSelectionManager.teamsForContinent(6));
		Assert.Equal(32, ControllerScript.getArrayOfTeams().Length);
		// Stars only rise: setting 2 and then 1 leaves 2.
		l.setStarsForCountry("BRA", 2);
		l.setStarsForCountry("BRA", 1);
		Assert.Equal(2, l.getStarsForCountry("BRA"));
		l.unlockAllItems();
		Assert.Equal(5, l.highestUnlockedMap());
		Assert.Equal(7, l.highestUnlockedCountryForMap(1));
		Assert.Equal(3, l.getStarsForCountry("GRE"));
		l.resetLevelData();
		Assert.Equal(0, l.highestUnlockedMap() + l.highestUnlockedCountryForMap(1) + l.getStarsForCountry("BRA") + l.getStarsForCountry("GRE"));
		Assert.Equal("", l.selectedOwnTeam() + l.selectedOwnCountry);
		// The duplicate manager is expected to be removed, and the original to survive the
		// gameplay scene load as the instance.
		var l2 = Open<LevelSelectionManager>("LevelSelectionManager");
		ControllerScript.LoadGamePlayScene();
		Run(0);
		Assert.True(l2 == null);
		Assert.True(l != null);
		Assert.Same(l, LevelSelectionManager.instance);
	}

	[Fact]
	public void Tournament()
	{
		Assert.Equal("Final", GameModeManager.tournamentMatchTitle(3));
		// Round 3 is titled Final, and its skill text must be a single 90–98 figure followed by %.
		Assert.Matches("^9[0-8]%$", GameModeManager.tournamentTeamsSkillLevelPercentage(3));
		ControllerScript.team1 = "USA";
		GameModeManager.tournamentRandomTeamSelection();
		// Cast is lazy over the static collection, so t reflects the later clear and refill.
		var t = GameModeManager.tornamentPlayingTeams.Cast<string>();
		Assert.Equal(4, t.Distinct().Count());
		Assert.DoesNotContain("USA", t);
		GameModeManager.tournamentMatchNumber = 2;
		GameModeManager.tournamentQuitAndResetStaticVariables();
		Assert.Empty(t);
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
		GameModeManager.tournamentTotalMatches = 8;
		GameModeManager.tournamentRandomTeamSelection();
		// With eight matches, the picks must equal, in any order, the eight teams that follow the
		// first entry of getArrayOfTeams.
		Assert.Equal(ControllerScript.getArrayOfTeams().Skip(1).Take(8).OrderBy(s => s), t.OrderBy(s => s));
	}

	[Fact]
	public void TournamentManager()
	{
		// Outside a tournament, the manager is expected to destroy its own object and leave
		// instance null.
		Add<TorunametManagerScript>("T");
		Run(0);
		Assert.False(Exists("T"));
		Assert.Null(TorunametManagerScript.instance);
		ControllerScript.isTorunament = true;
		ControllerScript.team1 = "USA";
		// In a tournament, the first manager becomes the instance and survives the scene load, T2
		// is removed, and team2 gets an index from 1 to 8.
		var m = Add<TorunametManagerScript>("T");
		Add<TorunametManagerScript>("T2");
		ControllerScript.LoadGamePlayScene();
		Run(0);
		Assert.Same(m, TorunametManagerScript.instance);
		Assert.True(Exists("T") && !Exists("T2"));
		Assert.InRange(ControllerScript.team2, 1, 8);
	}

	[Fact]
	public void Stats()
	{
		// GetFields returns the public fields; setting them with a null target requires them to be
		// static. The test expects exactly eight, all back to 0 after the reset.
		var f = typeof(GameStatsScript).GetFields();
		foreach (var x in f) x.SetValue(null, 3);
		GameStatsScript.resetStatsData();
		Assert.Equal(8, f.Length);
		Assert.All(f, x => Assert.Equal(0, x.GetValue(null)));
	}

	[Fact]
	public void Modes()
	{
		var modes = new[] { GameModeManager.GameMode.QUICK_MATCH, GameModeManager.GameMode.SUDDEN_DEATH, GameModeManager.GameMode.WORLDCUP };
		for (int i = 0; i < 3; i++)
		{
			GameModeManager.mode = modes[i];
			var m = Open<ModeSelection>("Menus/ModeSelection");
			Run(0);
			var p = new[] { m.quickMode, m.tournamentMode, m.worldCupMode };
			// Only the panel for the current mode is active: panel i is on and the other two are
			// off.
			for (int k = 0; k < 3; k++) Assert.Equal(k == i, p[k].activeSelf);
		}
	}

	[Fact]
	public void Opponent()
	{
		// team2 8 spawns a child named mixamorig:Hips at local y 1.142179 and sends the idle
		// message after parenting; team2 9 is expected to spawn nothing.
		ControllerScript.team2 = 8;
		var h = new GameObject("H");
		var rx = h.AddComponent<MessageReceiver>();
		h.AddComponent<EnemyInstantiationScript>();
		Transform o = h.transform.GetChild(0);
		Assert.Equal("mixamorig:Hips", o.name);
		Assert.Equal(1.142179f, o.localPosition.y);
		Assert.Equal(1, rx.idle);
		ControllerScript.team2 = 9;
		Assert.Equal(0, Add<EnemyInstantiationScript>("H2").transform.childCount);
	}

	[Fact]
	public void Colour()
	{
		var p = new GameObject("P").transform;
		var a = Add<ColorHuePicker>("A");
		var b = Add<MessageReceiver>("B");
		a.transform.parent = p;
		b.transform.parent = p;
		// The picker and the receiver share a parent; a drag to x 0.3 is expected to reach the
		// sibling's SetHue as 0.3.
		a.SendMessage("OnDrag", new Vector3(0.3f, 0));
		Assert.Equal(0.3f, b.hue);
		Open("CutSceneCamera");
		// The label must read #0C0000; red 0C is 12, just below 0.05 × 255 = 12.75.
		Add<ExampleColorReceiver>("E").SendMessage("OnColorChange", new HSBColor(0, 1, 0.05f));
		Run(0);
		Assert.Equal("#0C0000", GUI.labels.Single());
	}

	[Fact]
	public void Small()
	{
		Add<DestroySelf>("D");
		var r = Add<RotateSample>("R");
		r.y = 90; r.TimeCompletion = 1;
		var s = Add<Scaletween>("S");
		s.x = s.y = s.z = 2; s.Delay = 0.5f; s.TimeCompletion = 0.5f;
		var an = Add<Animator>("M");
		an.enabled = false;
		an.gameObject.AddComponent<SetupMyPlayerValues>();
		var g = Add<RingTextureChange>("G");
		g.ring = new Material();
		var tex = g.RingTexture = new[] { new Texture(), new Texture(), new Texture(), new Texture() };
		// Elapsed totals are 0.4, 0.6, 1.9, 2.1 and 4.1. By 0.4, D is gone and the animator is
		// still off; it is on by 0.6. The rotation (1) and the scale tween (0.5 delay + 0.5)
		// finish by 1.9. The ring gets a texture between 1.9 and 2.1.
		Run(0.4f);
		Assert.False(an.enabled || Exists("D"));
		Run(0.2f);
		Assert.True(an.enabled);
		Run(1.3f);
		Assert.Equal(90, r.transform.eulerAngles.y, 0.01);
		Assert.Equal(2, s.transform.localScale.x);
		Assert.Null(g.ring.mainTexture);
		Run(0.2f);
		Assert.Contains(g.ring.mainTexture, tex);
		// Clearing the texture checks that the ring is assigned again within 2 more units.
		g.ring.mainTexture = null;
		Run(2);
		Assert.NotNull(g.ring.mainTexture);
	}

	[Fact]
	public void Follow()
	{
		var t = new GameObject("T").transform;
		t.eulerAngles = new Vector3(0, 90, 0);
		Add<SmoothFollow>("F").target = t;
		var c = Open<CutSceneCamera>("CutSceneCamera");
		c.target = t;
		c.enabled = true;
		c.transform.position = new Vector3(-5, 0, 0);
		Run(5);
		// After 5 units, the follower is expected at (-10, 5, 0), behind a target that faces +x,
		// and the cut-scene camera is expected at yaw 90.
		Assert.True((Find("F").transform.position - new Vector3(-10, 5, 0)).magnitude < 0.01f);
		Assert.Equal(90, c.transform.eulerAngles.y, 0.01);
	}
}
