/*
 * Drives the Chartboost ad script in the main menu scene through its interstitial, rewarded video
 * and REVI calls, checking the cache at each Chartboost location and the text and button the
 * script shows; the second test sets the Anuncios preference to 1 and expects every call to do
 * nothing.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class AnunciosTests : Anfitrion {

	[Fact]
	public void CacheaYMuestraUnIntersticialCadaDosLlamadasYVideos()
	{
		Abrir("M1");
		AnunChart a=Buscar<AnunChart>();
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default) && Chartboost.hasRewardedVideo(CBLocation.LevelComplete));
		// The first call leaves the Default interstitial cached and the second shows it, so a
		// display takes two calls.
		a.ReproducirInter();
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
		a.ReproducirInter();
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.Contains("didDisplayInterstitial: Default", a.infoText.text);
		a.ReproducirInter();
		a.ReproducirInter();
		Assert.False(Chartboost.hasInterstitial(CBLocation.GameScreen));
		Assert.True(Chartboost.hasInterstitial(CBLocation.Achievements));
		a.Haivideos();
		Assert.True(a.boton.activeSelf);
		a.ReproducirVideo();
		Assert.False(Chartboost.hasRewardedVideo(CBLocation.LevelComplete));
		Assert.Contains("didCompleteRewardedVideo", a.infoText.text);
		Assert.False(a.boton.activeSelf);
		a.VerREVIUnit();
		Assert.Equal("as finish", a.infoText.text);
	}

	[Fact]
	public void ConAnunciosApagadosNoHayNada()
	{
		// Set before the scene loads so the script finds it when it starts.
		PlayerPrefs.SetInt("Anuncios",1);
		Abrir("M1");
		AnunChart a=Buscar<AnunChart>();
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Chartboost.cacheInterstitial(CBLocation.Default);
		a.ReproducirInter();
		a.ReproducirInter();
		a.Haivideos();
		a.VerREVIUnit();
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.False(a.boton.activeSelf);
		Assert.DoesNotContain("as finish", a.infoText.text);
	}
}
