/*
 * Drives a fresh main1 scene through Oyun.Komut and checks the results in the scene list; the
 * constructor loads that scene for each test. A frame is 0.02 s, so 50 frames are 1 s. Touch and
 * click commands run no frame, so time stands still across them.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuTestleri;

public class Main1Testleri
{
    public Main1Testleri() { Oyun.Baslat("main1"); }

    static void K(params string[] komutlar) { foreach (var k in komutlar) Oyun.Komut(k); }
    static Vector3 Yer(string ad) => O(ad).transform.position;
    static Vector2 Kuvvet(GameObject o) => o.GetComponent<Rigidbody2D>().totalForce;
    static string Anim(string ad) => O(ad).GetComponent<Animator>().state;
    static bool Acik(string yol) => O(yol).GetComponent<Collider2D>().enabled;
    /// <summary>
    /// Destroyed objects leave Engine.objects once due, so false means destroyed.
    /// </summary>
    static bool Var(GameObject o) => Engine.objects.Contains(o);

    [Fact]
    public void Yurume_AveDileSaniyede5Birim_doner_kosar_birakincaBos()
    {
        // 50 frames of A are 1 s, so x = -5 means 5 units a second.
        K("50 a");
        Assert.Equal(-5f, Yer("karakter").x, 3);
        Assert.Equal(-5.6f, O("karakter").transform.localScale.x);
        Assert.Equal("kos", Anim("karakter"));
        K("25 d");
        Assert.Equal(-2.5f, Yer("karakter").x, 3);
        Assert.Equal(5.6f, O("karakter").transform.localScale.x);
        K("1");
        Assert.Equal("bos", Anim("karakter"));
        // O gives karakter's txtName, the first of four; karakter was at -2.5.
        Assert.Equal(-3.3f, Yer("txtName").x, 3);
        Assert.Equal(1.35f, Yer("txtName").y, 3);
    }

    [Fact]
    public void Zipla_zipDeltaGecinceItilir_birakincaOncekiHal()
    {
        // 31 frames pass with no push; the press in frame 32 (t = 0.64) gives 15000.
        K("20 space", "10 d", "1");
        Assert.Equal(0f, Kuvvet(O("karakter")).y);
        K("space");
        Assert.Equal("zipla", Anim("karakter"));
        Assert.Equal(15000f, Kuvvet(O("karakter")).y);
        // A press in frame 34 adds nothing; the one in frame 61 (t = 1.22) adds 15000 more.
        K("1", "space", "1");
        Assert.Equal("bos", Anim("karakter"));
        Assert.Equal(15000f, Kuvvet(O("karakter")).y);
        K("25", "space");
        Assert.Equal(30000f, Kuvvet(O("karakter")).y);
    }

    [Fact]
    public void Terlik_fireDeltaGecinceAtilir_doner_5SnSonraGider()
    {
        // No throw in 20 frames of E; within the next 10 frames there is exactly one.
        K("20 e");
        Assert.Null(GameObject.Find("kterlik(Clone)"));
        K("10 e");
        var t = GameObject.Find("kterlik(Clone)");
        Assert.Single(Engine.objects, o => o.name == "kterlik(Clone)");
        Assert.Equal(new Vector2(100, 150), Kuvvet(t));
        Assert.Equal(-1f, t.transform.position.z);
        Assert.True(O("terliksesi").GetComponent<AudioSource>().isPlaying);
        Assert.True(t.transform.rotation.z > 0);
        // Counted from frame 30, with the throw somewhere in frames 21-30, so the clone lasts
        // close to 5 s.
        Assert.InRange(Kare(() => !Var(t)), 245, 247);
        K("d e");
        Assert.Equal(new Vector2(300, 150), Kuvvet(GameObject.Find("kterlik(Clone)")));
        // Last() is the newest clone, since objects are appended and older clones may still live.
        K("30 d", "1", "e");
        Assert.Equal(new Vector2(100, 150), Kuvvet(Engine.objects.Last()));
    }

    [Fact]
    public void Can_dusmanMermisiBeşteBirAzaltir_bitinceOyunBiter_againBtn1Yeniler()
    {
        // 151 frames pass 3 s, by when a dusmanterlik1 clone exists to touch.
        K("151", "touch karakter dusmanterlik1(Clone)", "1");
        Assert.Null(GameObject.Find("dusmanterlik1(Clone)"));
        Assert.Equal(4f, O("healthImage").transform.localScale.x);
        K("touch karakter trigger2", "touch karakter yol1", "1");
        Assert.Equal(4f, O("healthImage").transform.localScale.x);
        // With kiz, sucu, ana and kiz again, that makes five enemy hits before the game-over
        // checks.
        K("touch karakter dusmanterlik2(Clone)", "touch karakter trigger4", "50", "touch karakter dusmandamacana(Clone)");
        K("100", "touch karakter dusmanterlik1(Clone)", "touch karakter dusmanterlik2(Clone)", "1");
        Assert.True(O("gameOver").activeSelf);
        // timeScale 0 also makes deltaTime 0, stopping time.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(O("gameMusic").GetComponent<AudioSource>().isPlaying);
        K("click againBtn1");
        Assert.False(O("gameOver").activeSelf);
        Assert.Equal(5f, O("healthImage").transform.localScale.x);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Tetikler_yollariAcar_sucuyuUyandirir_trigger6Bitirir_againBtn2Yeniler()
    {
        Assert.False(Acik("yol2"));
        // Touch sends no Update, so only OnTriggerEnter2D acts here.
        K("touch karakter trigger1", "touch karakter trigger3", "touch karakter trigger4");
        Assert.True(Acik("yol2") && Acik("yol3") && Acik("yol3Collider") && Acik("yol4") && Acik("yol4Collider") && Acik("yol51"));
        Assert.True(O("karakter").GetComponent<karakter>().sucuBasla);
        K("touch karakter trigger5");
        Assert.True(Acik("yol5") && Acik("yol52"));
        K("touch karakter trigger6");
        Assert.True(O("finish").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(O("gameMusic").GetComponent<AudioSource>().isPlaying);
        K("click againBtn2");
        Assert.False(O("finish").activeSelf || Acik("yol2"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Muzik_4SnSonraKisilir()
    {
        // About 200 frames, 4 s.
        Assert.InRange(Kare(() => O("gameMusic").GetComponent<AudioSource>().volume == .3f), 199, 201);
    }

    [Fact]
    public void Ana_karakteriGozler_3SndeBirTerlikAtar_kterlikIleOlur()
    {
        K("1");
        Assert.Equal(5.6f, O("dusmanAna").transform.localScale.x);
        // 110 frames of A put karakter at -11, past dusmanAna at -10.
        K("110 a");
        Assert.Equal(-5.6f, O("dusmanAna").transform.localScale.x);
        // 1 + 110 + about 40 frames: the first throw comes at about 3 s.
        Assert.InRange(Kare(() => GameObject.Find("dusmanterlik1(Clone)") != null), 39, 41);
        var t = GameObject.Find("dusmanterlik1(Clone)");
        Assert.Equal(-50f, Kuvvet(t).x, 2);
        Assert.Equal(20f, Kuvvet(t).y);
        K("1");
        Assert.True(t.transform.rotation.z > 0);
        // The clone is gone about 2 s after the throw; the next comes about 3 s after the first.
        Assert.InRange(Kare(() => !Var(t)), 98, 100);
        Assert.InRange(Kare(() => GameObject.Find("dusmanterlik1(Clone)") != null), 49, 51);
        var ana = O("dusmanAna");
        var yazi = ana.GetComponent<dusmanAna>().txtName;
        // Neither its own throw nor a trigger destroys it.
        K("touch dusmanAna dusmanterlik1(Clone)", "touch dusmanAna trigger1");
        Assert.True(Var(ana));
        // Long past the start, one frame of E throws at once.
        K("e", "touch dusmanAna kterlik(Clone)");
        Assert.False(Var(ana) || Var(yazi) || GameObject.Find("kterlik(Clone)") != null);
    }

    [Fact]
    public void Kiz_karakteriGozler_3SndeBirTerlikAtar_kterlikIleOlur()
    {
        // About 150 frames, 3 s, to the first throw.
        Assert.InRange(Kare(() => GameObject.Find("dusmanterlik2(Clone)") != null), 150, 151);
        Assert.Equal(-5.6f, O("dusmanKiz").transform.localScale.x);
        Assert.Equal(new Vector2(-500, 20), Kuvvet(GameObject.Find("dusmanterlik2(Clone)")));
        var kiz = O("dusmanKiz");
        var yazi = kiz.GetComponent<dusmanKiz>().txtName;
        K("e", "touch dusmanKiz kterlik(Clone)");
        Assert.False(Var(kiz) || Var(yazi) || GameObject.Find("kterlik(Clone)") != null);
    }

    [Fact]
    public void Sucu_uyaninca4SndeBirDamacanaAtar_kterlikIleOlur()
    {
        K("250");
        // 250 frames, 5 s, pass without a throw before trigger5 is touched.
        Assert.Null(GameObject.Find("dusmandamacana(Clone)"));
        K("touch karakter trigger5", "1");
        var d = GameObject.Find("dusmandamacana(Clone)");
        Assert.Equal(new Vector2(250, 50), Kuvvet(d));
        Assert.Equal("dusman2at", Anim("dusmanSucu"));
        // About 25 frames, 0.5 s, after the throw.
        Assert.InRange(Kare(() => Anim("dusmanSucu") == "dusman2bos"), 24, 26);
        // With the 25 before, about 200 frames (4 s) pass from throw to removal, and the next
        // throw follows within a frame.
        Assert.InRange(Kare(() => !Var(d)), 174, 176);
        Assert.InRange(Kare(() => GameObject.Find("dusmandamacana(Clone)") != null), 0, 1);
        var sucu = O("dusmanSucu");
        var yazi = sucu.GetComponent<dusmanSucu>().txtName;
        K("e", "touch dusmanSucu kterlik(Clone)");
        Assert.False(Var(sucu) || Var(yazi));
    }
}
