/*
 * Holds the helpers O and Kare, which Main1Testleri uses too, and tests of the menu scene. All
 * tests share the static engine state, so the assembly attribute turns off parallel runs; each
 * test here starts its own menu with Oyun.Baslat.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTestleri
{
    // An object of the scene, active or not.
    public static GameObject O(string ad) => Engine.objects.First(o => o.name == ad);

    // Runs frames until the condition holds and says how many it took.
    public static int Kare(Func<bool> kosul)
    {
        int n = 0;
        // An empty command runs one frame with no key; at 5000 frames Kare gives up and returns
        // 5000, which fails any range asked.
        while (!kosul() && n < 5000) { Oyun.Komut(""); n++; }
        return n;
    }

    [Fact]
    public void MenuAcilinca_introlarVeHakkimizdaGizli_ilkDiyalogGorunur()
    {
        Oyun.Baslat();
        foreach (var ad in new[] { "intro1", "intro2", "intro3", "hakkimizda", "diyalog2", "diyalog3", "diyalog4" })
            Assert.False(O(ad).activeSelf, ad);
        Assert.True(O("diyalog1").activeSelf);
    }

    [Fact]
    public void Basla_introyuSirayla_oynatir_sonraMain1Yukler()
    {
        Oyun.Baslat();
        Oyun.Komut("click baslaBtn");
        Assert.True(O("intro1").activeSelf);
        Assert.True(O("intro1").GetComponent<AudioSource>().isPlaying);
        // About 450 frames, 9 s, from the click to intro2.
        Assert.InRange(Kare(() => O("intro2").activeSelf), 449, 451);
        Assert.True(O("intro2").GetComponent<AudioSource>().isPlaying);
        Assert.InRange(Kare(() => O("diyalog2").activeSelf), 377, 379);
        Assert.InRange(Kare(() => O("diyalog3").activeSelf), 87, 89);
        Assert.InRange(Kare(() => O("diyalog4").activeSelf), 87, 89);
        Assert.InRange(Kare(() => O("intro3").activeSelf), 299, 301);
        // About 200 frames, 4 s, after intro3, main1 is loaded.
        Assert.InRange(Kare(() => Engine.sceneName == "main1"), 199, 201);
        Assert.NotNull(GameObject.Find("karakter"));
    }

    [Fact]
    public void Hakkimizda_acilir_cikisIleKapanir()
    {
        Oyun.Baslat();
        Oyun.Komut("click hakkimizdaBtn");
        Assert.True(O("hakkimizda").activeSelf);
        Oyun.Komut("click hakkimizdaCikis");
        Assert.False(O("hakkimizda").activeSelf);
    }
}
