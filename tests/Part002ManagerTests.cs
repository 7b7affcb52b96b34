/*
 * These tests cover RewardManager, SettingsManager, TopPanel and the static helpers of
 * CommonManager. The Reward and Settings strings are scene scripts shared by several tests:
 * appending commands runs more steps in the same call, and running Reward again rebuilds the
 * scene. Across rebuilds only PlayerPrefs and the video handler carry over. Reward progress is a
 * PlayerPrefs string with one character per reward object, and "1" marks an unlocked one, as "00",
 * "01" and "11" show.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Part002ManagerTests : Scene
{
	// two reward objects; the lock template's button calls rewardAdClick with itself; each popup: [0] (the yes button on the first), [1], [2] the text
	const string Reward = "scene RewardManager\nset RewardManager.rewardOnStart true\nset RewardManager.rewardObjs #2\nnew Lock Image Button in RewardManager\nset Lock.sprite lock\nset RewardManager.RewardBtnD @Lock\non Lock.onClick RewardManager.rewardAdClick @Lock\nnew Yes Button in RewardManager.adPop1\non Yes.onClick RewardManager.closeAndPlayAd\nnew P1 in RewardManager.adPop1\nnew Text1 Text Outline in RewardManager.adPop1\nnew P20 in RewardManager.adPop2\nnew P21 in RewardManager.adPop2\nnew Text2 Text Outline in RewardManager.adPop2\nwait 0.1\ncall RewardManager.adPop1.SetActive false\ncall RewardManager.adPop2.SetActive false\n";
	/// <summary>
	/// Gear is wired to SettingsControl, and Petals sits under FlowerParticle so that
	/// LevelFinishSnd's particle can be seen playing.
	/// </summary>
	const string Settings = "scene SettingsManager\nnew Gear Image Button\non Gear.onClick SettingsManager.SettingsControl\nset SettingsManager.settingsBtn @Gear\nnew Btns Animator\nset SettingsManager.btns @Btns\nnew FlowerParticle FlowerParticle\nnew Petals ParticleSystem in FlowerParticle\n";

	[Fact]
	public void U15_RewardManager_locks_each_reward_and_without_video_says_so()
	{
		// Without a loaded video, clicking lock 1 leaves both locks in place and rewardObjs[1] not
		// interactable. adPop2 says no video, and the progress stays "00".
		Run(Reward + "click RewardBtn-1");
		Assert.True(Get<bool>("RewardBtn-0.activeSelf"));
		Assert.True(Get<bool>("RewardBtn-1.activeSelf"));
		Assert.False(Get<bool>("RewardManager.rewardObjs[1].interactable"));
		Assert.False(Get<bool>("RewardManager.adPop1.activeSelf"));
		Assert.True(Get<bool>("RewardManager.adPop2.activeSelf"));
		Assert.StartsWith("Sorry, no video", Get<string>("Text2.text"));
		Assert.Equal("00", PlayerPrefs.GetString("RewardManager"));
	}

	[Fact]
	public void RewardManager_unlocks_with_a_video_and_it_stays_unlocked()
	{
		// Once the test video is loaded, Yes unlocks index 1: the progress becomes "01" and
		// rewardPart plays. A rebuilt scene then hides lock 1 and enables rewardObjs[1].
		VideoAdHandler.Instance.LoadTestVideo();
		Run(Reward + "click RewardBtn-1\nclick Yes");
		Assert.Equal("01", PlayerPrefs.GetString("RewardManager"));
		Assert.True(Get<bool>("RewardManager.rewardPart.isPlaying"));
		Run(Reward);
		Assert.True(Get<bool>("RewardBtn-0.activeSelf"));
		Assert.False(Get<bool>("RewardBtn-1.activeSelf"));
		Assert.False(Get<bool>("RewardManager.rewardObjs[0].interactable"));
		Assert.True(Get<bool>("RewardManager.rewardObjs[1].interactable"));
	}

	[Fact]
	public void RewardManager_keeps_the_unlocks_of_a_shorter_or_unchecked_progress()
	{
		// A stored "1" is shorter than the two rewards, so only index 0 is unlocked. Unlocking
		// index 1 later gives "11", which keeps index 0.
		PlayerPrefs.SetString("RewardManager", "1");
		Run(Reward);
		Assert.False(Get<bool>("RewardBtn-0.activeSelf"));
		Assert.True(Get<bool>("RewardBtn-1.activeSelf"));
		VideoAdHandler.Instance.LoadTestVideo();
		Run(Reward.Replace("rewardOnStart true", "rewardOnStart false") + "click RewardBtn-1\nclick Yes");
		Assert.Equal("11", PlayerPrefs.GetString("RewardManager"));
	}

	[Fact]
	public void RewardManager_hides_itself_once_the_game_is_bought()
	{
		// When GAME_UNLOCK is 1, the manager deactivates and creates no lock buttons.
		PlayerPrefs.SetInt("GAME_UNLOCK", 1);
		Run(Reward);
		Assert.False(Get<bool>("RewardManager.activeSelf"));
		Assert.DoesNotContain(Engine.All(), g => g.name.StartsWith("RewardBtn-"));
	}

	[Fact]
	public void U16_SettingsManager_opens_closes_and_toggles_through_AudioManager()
	{
		// AudioManager is tagged Player and given 0.4 seconds to start. The first gear click plays
		// the In animation, shows the mask and plays the click sound.
		Run(Settings + "new Audio AudioManager\nset Audio.tag Player\nwait 0.4\nclick Gear");
		Assert.Equal("SettingsAnimIn", Get<string>("Btns.state"));
		Assert.True(Get<bool>("SettingsManager.btnsMask.activeSelf"));
		Assert.True(Get<bool>("Audio.settingClickSrc.isPlaying"));
		// After two more gear clicks, 0.8 seconds apart, the panel ends closed. Each BGMControl or
		// SoundControl call toggles its sprite and the matching sources, so a second SoundControl
		// undoes the first.
		Run("click Gear\nwait 0.8\nclick Gear\nwait 0.8\ncall SettingsManager.BGMControl 1\ncall SettingsManager.SoundControl 1");
		Assert.Equal("SettingsAnimOut", Get<string>("Btns.state"));
		Assert.False(Get<bool>("SettingsManager.btnsMask.activeSelf"));
		Assert.Equal("btnSprs1", Get<Sprite>("SettingsManager.bgmBtn.sprite").name);
		Assert.Equal("btnSprs3", Get<Sprite>("SettingsManager.soundBtn.sprite").name);
		Assert.True(Get<bool>("Audio.bgmSrc.mute"));
		Assert.True(Get<bool>("Audio.dropSrc.mute"));
		Run("call SettingsManager.SoundControl 1\ncall SettingsManager.LevelFinishSnd");
		Assert.Equal("btnSprs2", Get<Sprite>("SettingsManager.soundBtn.sprite").name);
		Assert.False(Get<bool>("Audio.dropSrc.mute"));
		Assert.True(Get<bool>("Audio.levelFinishSrc.isPlaying"));
		Assert.True(Get<bool>("Petals.isPlaying"));
	}

	[Fact]
	public void SettingsManager_without_AudioManager_opens_and_leaves_the_sound()
	{
		// With no AudioManager, the calls produce no exception, leave the button sprite null and
		// leave both static stats true. Petals and the gear still work.
		string o = Run(Settings + "wait 0.4\ncall SettingsManager.BGMControl 1\ncall SettingsManager.SoundControl 1\ncall SettingsManager.LevelFinishSnd\nclick Gear");
		Assert.DoesNotContain("exception", o);
		Assert.Null(Get<Sprite>("SettingsManager.bgmBtn.sprite"));
		Assert.True(CommonManager.bgStat && CommonManager.musicStat);
		Assert.True(Get<bool>("Petals.isPlaying"));
		Assert.Equal("SettingsAnimIn", Get<string>("Btns.state"));
	}

	[Fact]
	public void U17_TopPanel_mutes_and_unmutes_music_and_sounds_with_their_sprites()
	{
		string panel = "scene TopPanel\nnew Mb Image Button\non Mb.onClick TopPanel.MuteSFXSound\nset TopPanel.MusicBtn @Mb\nnew Bb Image Button\non Bb.onClick TopPanel.MuteBGSound\nset TopPanel.BGBtn @Bb\n";
		// With no sources present, one click on each button sets both stats false and swaps the BG
		// sprite.
		Run(panel + "click Mb\nclick Bb\nwait 0.02");
		Assert.False(CommonManager.musicStat || CommonManager.bgStat);
		Assert.Equal("BgSpSwap1", Get<Sprite>("Bb.sprite").name);
		// These clicks turn both stats back on before the tagged sources exist. The loop then
		// checks that each further pair of clicks mutes, then unmutes, both sources and swaps both
		// sprites.
		Run(panel + "click Mb\nclick Bb\nnew Sfx AudioSource\nset Sfx.tag Music\nnew Bgm AudioSource\nset Bgm.tag BG");
		foreach (bool on in new[] { false, true })
		{
			Run("click Mb\nclick Bb\nwait 0.02");
			Assert.Equal(on, CommonManager.musicStat);
			Assert.Equal(on, CommonManager.bgStat);
			Assert.Equal(!on, Get<bool>("Sfx.mute"));
			Assert.Equal(!on, Get<bool>("Bgm.mute"));
			Assert.Equal(on ? "MusicSpSwap0" : "MusicSpSwap1", Get<Sprite>("Mb.sprite").name);
			Assert.Equal(on ? "BgSpSwap0" : "BgSpSwap1", Get<Sprite>("Bb.sprite").name);
		}
	}

	[Fact]
	public void U18_CommonManager_spaces_the_buttons_in_the_panel_and_shrinks_them_to_fit()
	{
		// Two buttons sit in Resize under Panel, B1 is sized 100 by 50, and parentStartY is 150.
		string layout = "scene Menu\nnew Panel\nnew Resize in Panel\nnew B0 Image in Resize\nnew B1 Image in Resize\nset B1.sizeDelta 100,50\nset CommonManager.Btns @B0,@B1\nset CommonManager.panel3 @Panel\nset CommonManager.resize @Resize\nset CommonManager.parentStartY 150\n";
		// A panel height of 377 gives btnSpace 50, B0 at -50, B1 at -175 and Resize at 100.
		Run(layout + "set Panel.sizeDelta 200,377\ncall CommonManager.checkHeight");
		Assert.Equal(50, Get<float>("CommonManager.btnSpace"));
		Assert.Equal(-50, Get<Vector3>("B0.localPosition").y);
		Assert.Equal(-175, Get<Vector3>("B1.localPosition").y);
		Assert.Equal(100, Get<Vector3>("Resize.localPosition").y);
		// At height 200 the buttons shrink. B0 becomes narrower than 100, and the two heights sum
		// to more than 100 and at most 114.
		Run(layout + "set Panel.sizeDelta 200,200\ncall CommonManager.checkHeight");
		Vector2 b0 = Get<Vector2>("B0.sizeDelta"), b1 = Get<Vector2>("B1.sizeDelta");
		Assert.True(b0.x < 100 && b0.y + b1.y <= 200 - 77 - 9 && b0.y + b1.y > 100);
	}

	[Fact]
	public void CommonManager_keeps_levels_and_coins_in_PlayerPrefs()
	{
		// AddLevels 3 writes "000", UpdateLevels sets index 1 to give "010", and AddLevels 2
		// appends "00" to give "01000".
		CommonManager.AddLevels("Burger", 3);
		CommonManager.UpdateLevels("Burger", 1);
		CommonManager.AddLevels("Burger", 2);
		Assert.Equal("01000", PlayerPrefs.GetString("Burger"));
		// 40 coins added and 15 removed leave 25.
		CommonManager.AddCoins(40);
		CommonManager.RemoveCoins(15);
		Assert.Equal(25, PlayerPrefs.GetInt("CoinCount"));
	}

	[Fact]
	public void CommonManager_random_order_is_a_permutation_and_money_adds_up()
	{
		// Sorting the result gives exactly 0 to 7, so each index appears once.
		Assert.Equal(Enumerable.Range(0, 8), CommonManager.GenerateRandArray1(new int[8], 8).OrderBy(i => i));
		Run("scene Menu\nnew Coin Image ObjManager\nnew Wallet");
		Sprite[] sprites = { new Sprite("one"), new Sprite("five"), new Sprite("ten") };
		// 37 splits into 10+10+10+5+1+1, which is six coins with a ten first, and the myID values
		// sum back to 37.
		GameObject[] money = CommonManager.GenerateMoney(37, Get<GameObject>("Coin"), sprites, new[] { 1, 5, 10 }, Get<Transform>("Wallet"));
		Assert.Equal(37, money.Sum(m => m.GetComponent<ObjManager>().myID));
		Assert.Equal(6, Get<int>("Wallet.childCount"));
		Assert.Equal("ten", money[0].GetComponent<Image>().sprite.name);
	}
}
