using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for one puzzle and makes the calls that the game's other
/// scripts would make.
/// </summary>
public class Sahne {
    /// <summary>
    /// Builds, in an emptied scene, the objects that Gorev needs, and returns the puzzle's Gorev.
    /// </summary>
    public static Gorev Kur(Gorevim gorevim)
    {
        // This has to run first, so that calls queued by an earlier scene cannot fire and Find
        // sees only this scene's objects.
        Time.NewScene();
        var oyuncu = new GameObject("PLAYER");
        oyuncu.AddComponent<Karakter>();
        // The tests read this child through FindChild("Karakter") to see whether the player is
        // shown.
        new GameObject("Karakter").transform.parent = oyuncu.transform;
        new GameObject("Canvas");
        var ses = new GameObject("Sound");
        foreach (var ad in new[] { "KapiAcil", "Item" })
        {
            var kaynak = new GameObject(ad);
            kaynak.transform.parent = ses.transform;
            kaynak.AddComponent<AudioSource>();
        }

        var obje = new GameObject(gorevim.ToString());
        obje.tag = "Gorev";
        obje.AddComponent<BoxCollider>();
        new GameObject("PCCanvas").transform.parent = obje.transform;
        var gorev = obje.AddComponent<Gorev>();
        gorev.Gorevim = gorevim;
        // Karakter and Kanvas are already filled by Awake.
        foreach (var alan in typeof(Gorev).GetFields())
        {
            // GetFields with no flags lists public fields only, and a field Awake has already set
            // is left as it is.
            if (alan.FieldType == typeof(GameObject) && alan.GetValue(gorev) == null)
            {
                var parca = new GameObject(alan.Name);
                // These fields get an Animator so that their Play and SetBool calls land on a
                // component whose state can be read.
                if (Array.IndexOf(new[] { "UstKatSonOda", "AsansorKapi", "TuvaletKapi", "MorgBolme", "Kat2Oda1Kapi", "AsansorKabini" }, alan.Name) >= 0)
                {
                    parca.AddComponent<Animator>();
                }
                if (alan.Name == "Kamera" || alan.Name == "KilitKitap")
                {
                    // Both start off, so the tests can see them being turned on.
                    parca.SetActive(false);
                }
                alan.SetValue(gorev, parca);
            }
        }
        return gorev;
    }

    static int Main(string[] args)
    {
        // IsDefined matches names exactly, so "Morg" is accepted, while "morg" prints the usage
        // and returns 1.
        if (args.Length == 0 || !Enum.IsDefined(typeof(Gorevim), args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- PUZZLE [true|false|down|up|ITEM]...");
            Console.WriteLine("PUZZLE: " + string.Join(", ", Enum.GetNames(typeof(Gorevim))));
            return 1;
        }
        var gorev = Kur(Enum.Parse<Gorevim>(args[0]));
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "true" || args[i] == "false")
            {
                gorev.GorevBasarili(args[i] == "true");
                // Ten seconds lets calls queued by GorevBasarili fall due before the next argument
                // is read; Pc's collider, for one, comes back at 10 s.
                Time.Advance(10);
            }
            else if (args[i] == "down" || args[i] == "up")
            {
                gorev.AsansorDurumu = args[i] == "down";
            }
            else
            {
                // Order counts: "Morg Sandik true" adds the item before GorevBasarili runs, while
                // "Morg true Sandik" adds it too late.
                gorev.Karakter.GetComponent<Karakter>().Items.Add(args[i]);
            }
        }
        Console.WriteLine("Durum: " + gorev.Durum + ", Tamamlandi: " + gorev.Tamamlandi);
        return 0;
    }
}
