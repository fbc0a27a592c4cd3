/*
 * One test walks several director services in turn on a single boot. The click sound and hint text
 * are read from the log, outdoor music loops and stops in the bedroom, and a text prompt shows and
 * then goes. A passed param can be received and removed, a timed event logs its start and its end
 * on a scene change, and a particle effect lasts between 4.5 and 5.5 seconds.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SmallServicesTests
{
	[Fact]
	public void SoundMusicPromptHintsParamsTimedEventAndParticlesWork()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		string log = TestHost.Logged(() => { GameDirector.PlaySound("sound_click"); GameDirector.ShowHints("hello"); });
		Assert.Contains("AudioSource.PlayOneShot sound_click", log);
		Assert.Contains("] :hello", log);

		// The source is taken before the scene switches, so the same one is checked in both
		// scenes.
		AudioSource music = Object.FindObjectOfType<GameDirector>().audio;
		TestHost.Enter(SceneId.Outdoor);
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("sound_farmland_background", music.clip.name);
		TestHost.Enter(SceneId.Bedroom);
		Assert.False(music.isPlaying);

		GameDirector.ShowTextPrompt("+5", new Vector2(10f, 20f));
		Host.Execute("wait 1");
		GameGuiViewTextFadeOut prompt = Object.FindObjectOfType<GameGuiViewTextFadeOut>();
		Assert.True(prompt.guiText.enabled);
		Assert.Equal("+5", prompt.guiText.text);
		Host.Execute("wait 4.5");
		Assert.False(prompt);

		GameParamInt param = new GameParamInt();
		int name = GameDirector.PassParam(param);
		Assert.Same(param, GameDirector.ReceiveParam(name));
		Assert.True(GameDirector.RemoveParam(name));
		Assert.Null(GameDirector.ReceiveParam(name));

		Assert.Contains("timed event start bedroom", TestHost.Logged(() => Host.Execute("spawn GameSceneFlurryDurationEvent targetSceneName=bedroom")));
		Assert.Contains("timed event end bedroom", TestHost.Logged(() => TestHost.Enter(SceneId.Bathroom)));

		Host.Execute("spawn ParticleEffectPlayer");
		GameObject effect = GameObject.Find("ParticleEffectPlayer");
		Host.Execute("wait 4.5");
		Assert.True(effect);
		Host.Execute("wait 1");
		Assert.False(effect);
	}
}
