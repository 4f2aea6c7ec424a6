// The host's part that Unity plays: it builds the menu scene and "main1" in code and runs them from typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Oyun
{
    /// <summary>
    /// Prints the scene after it loads and after each command, and ends when ReadLine gives null at
    /// the end of input.
    /// </summary>
    public static void Main()
    {
        Baslat();
        Yaz();
        string satir;
        while ((satir = Console.ReadLine()) != null)
        {
            Komut(satir);
            Yaz();
        }
    }

    /// <summary>
    /// Engine.Run resets time to 0, timeScale to 1 and keys to none, then loads the scene through
    /// Kur, dropping any scene that ran before.
    /// </summary>
    public static void Baslat(string sahne = "menu")
    {
        Engine.Run(Kur, sahne);
    }

    // "[N] [a] [d] [e] [space]", "click NAME" or "touch A B".
    public static void Komut(string satir)
    {
        // Empty words are dropped, so a blank line runs one frame with no key held.
        var s = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (s.Length == 2 && s[0] == "click")
        {
            // Find sees only active objects in the scene list, so a missing object or Button
            // prints the not-found line and runs no frame.
            var b = GameObject.Find(s[1])?.GetComponent<Button>();
            if (b == null) Console.WriteLine("bulunamadı: " + s[1]);
            else Engine.Click(b);
            return;
        }
        if (s.Length == 3 && s[0] == "touch")
        {
            var a = GameObject.Find(s[1]);
            var c = GameObject.Find(s[2])?.GetComponent<Collider2D>();
            if (a == null || c == null) Console.WriteLine("bulunamadı: " + (a == null ? s[1] : s[2]));
            else Engine.Touch(a, c);
            return;
        }
        // "50 a" runs 50 frames holding A; without a leading number one frame runs, and a count of
        // 0 or less runs none.
        int n = 1;
        if (s.Length > 0 && int.TryParse(s[0], out var sayi))
        {
            n = sayi;
            s = s.Skip(1).ToArray();
        }
        var tuslar = new KeyCode[s.Length];
        // Enum.TryParse ignores case but also takes numeric text such as "2" as a KeyCode, so
        // int-like words are refused; any bad word ends the command before a frame runs.
        for (int i = 0; i < s.Length; i++)
            if (!Enum.TryParse(s[i], true, out tuslar[i]) || int.TryParse(s[i], out _))
            {
                Console.WriteLine("bulunamadı: " + s[i]);
                return;
            }
        // The same array is held throughout, so GetKeyDown is true only in the first of the n
        // frames.
        for (int i = 0; i < n; i++) Engine.Frame(tuslar);
    }

    static void Yaz()
    {
        Console.WriteLine(Engine.sceneName + " t=" + Time.time.ToString("0.00"));
        // Inactive objects and prefabs are left out; anim, ses and kuvvet appear only for objects
        // that have that component.
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var p = o.transform.position;
            var satir = "  " + o.name + " (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ") " + o.transform.localScale.x;
            var run = o.GetComponent<Animator>();
            var ses = o.GetComponent<AudioSource>();
            var rb = o.GetComponent<Rigidbody2D>();
            if (run != null) satir += " anim=" + run.state;
            if (ses != null) satir += " ses=" + (ses.isPlaying ? "çalıyor" : "durdu") + " " + ses.volume;
            if (rb != null) satir += " kuvvet=(" + rb.totalForce.x + ", " + rb.totalForce.y + ")";
            Console.WriteLine(satir);
        }
    }

    /// <summary>
    /// Engine.Load calls this on an emptied scene list and sends Start after it, so every field is
    /// set first; any name but "menu" builds main1.
    /// </summary>
    static void Kur(string sahne)
    {
        if (sahne == "menu")
        {
            var b = Obje("basla").AddComponent<basla>();
            b.baslaBtn = Dugme("baslaBtn");
            b.hakkimizdaBtn = Dugme("hakkimizdaBtn");
            b.hakkimizdaCikis = Dugme("hakkimizdaCikis");
            b.intro1 = Ses("intro1");
            b.intro2 = Ses("intro2");
            b.intro3 = Ses("intro3");
            b.diyalog1 = Obje("diyalog1");
            b.diyalog2 = Obje("diyalog2");
            b.diyalog3 = Obje("diyalog3");
            b.diyalog4 = Obje("diyalog4");
            b.hakkimizda = Obje("hakkimizda");
            return;
        }
        var k = Obje("karakter").AddComponent<karakter>();
        // Here the RectTransform replaces the constructor's Transform; karakter still sees it, as
        // Component.transform reads gameObject.transform each time.
        k.gameObject.AddComponent<RectTransform>().localScale = new Vector3(5.6f, 5.6f, 5.6f);
        k.gameObject.AddComponent<Rigidbody2D>();
        k.run = k.gameObject.AddComponent<Animator>();
        k.txtName = Obje("txtName");
        k.yol1 = Yol("yol1");
        k.yol2 = Yol("yol2");
        k.yol3 = Yol("yol3");
        k.yol4 = Yol("yol4");
        k.yol5 = Yol("yol5");
        k.yol51 = Yol("yol51");
        k.yol52 = Yol("yol52");
        k.yol3Collider = Yol("yol3Collider").GetComponent<Collider2D>();
        k.yol4Collider = Yol("yol4Collider").GetComponent<Collider2D>();
        k.gameOver = Obje("gameOver");
        k.finish = Obje("finish");
        k.againBtn1 = Dugme("againBtn1");
        k.againBtn2 = Dugme("againBtn2");
        k.gameMusic = Ses("gameMusic");
        // The music starts before any Start runs.
        k.gameMusic.GetComponent<AudioSource>().Play();
        k.terliksesi = Ses("terliksesi");
        k.healthImage = Obje("healthImage");
        k.healthImage.transform.localScale = new Vector3(5, 1, 1);
        k.terlik = Prefab("kterlik");
        // Triggers at x 5, 10, ... 30 keep their colliders enabled, unlike Yol objects.
        for (int i = 1; i <= 6; i++) Obje("trigger" + i, 5 * i).AddComponent<BoxCollider2D>();

        // Each enemy has its own txtName at its x, so four objects share that name; Find and O
        // give karakter's, added first.
        var ana = Obje("dusmanAna", -10).AddComponent<dusmanAna>();
        ana.karakter = k.gameObject;
        ana.terlik = Prefab("dusmanterlik1");
        ana.txtName = Obje("txtName", -10);
        var kiz = Obje("dusmanKiz", 10).AddComponent<dusmanKiz>();
        kiz.karakter = k.gameObject;
        kiz.terlik = Prefab("dusmanterlik2");
        kiz.txtName = Obje("txtName", 10);
        var sucu = Obje("dusmanSucu", 20).AddComponent<dusmanSucu>();
        sucu.karakter = k.gameObject;
        sucu.terlik = Prefab("dusmandamacana");
        sucu.txtName = Obje("txtName", 20);
        sucu.run = sucu.gameObject.AddComponent<Animator>();
    }

    static GameObject Obje(string ad, float x = 0)
    {
        var o = new GameObject(ad);
        o.transform.position = new Vector3(x, 0, 0);
        return o;
    }

    static GameObject Dugme(string ad)
    {
        var o = Obje(ad);
        o.AddComponent<Button>();
        return o;
    }

    static GameObject Ses(string ad)
    {
        var o = Obje(ad);
        o.AddComponent<AudioSource>();
        return o;
    }

    static GameObject Yol(string ad)
    {
        var o = Obje(ad);
        o.AddComponent<BoxCollider2D>().enabled = false;
        return o;
    }

    // A prefab is not in the scene: Find does not find it and it gets no Update.
    static GameObject Prefab(string ad)
    {
        var o = Obje(ad);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<BoxCollider2D>();
        // Instantiate's clones are new GameObjects and do join the list, with copies of these two
        // components.
        Engine.objects.Remove(o);
        return o;
    }
}
