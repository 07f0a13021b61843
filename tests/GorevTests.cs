using UnityEngine;
using Xunit;

/// <summary>
/// Each job of Gorev through the example's scene; one class, since the stand-in's scene is one.
/// </summary>
public class GorevTests {
    /// <summary>
    /// This reads activeSelf, each object's own flag, and not whether its parents are active.
    /// </summary>
    static bool Gorunuyor(Gorev gorev) => gorev.Karakter.transform.FindChild("Karakter").gameObject.activeSelf && gorev.Kanvas.activeSelf;

    /// <summary>
    /// Find needs Sound itself to be active, while FindChild also returns inactive children.
    /// </summary>
    static bool SesCaldi(string ad) => GameObject.Find("Sound").transform.FindChild(ad).GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void KitaplikCanliCozulunce()
    {
        var gorev = Sahne.Kur(Gorevim.Kitaplik);
        gorev.GorevBasarili(true);
        Assert.True(gorev.Kamera.activeSelf);
        Assert.False(gorev.Karakter.transform.FindChild("Karakter").gameObject.activeSelf || gorev.Kanvas.activeSelf);
        Assert.False(gorev.UstKatHastaOdaKapi.activeSelf);
        // The trace runs like this: at 1 s the book is still off; at 2 s it is on and both sounds
        // play; at 4 s the player view is back and the camera is off.
        Time.Advance(1);
        Assert.False(gorev.KilitKitap.activeSelf);
        Time.Advance(1);
        Assert.True(gorev.KilitKitap.activeSelf && SesCaldi("Item") && SesCaldi("KapiAcil"));
        Assert.True(gorev.Kamera.activeSelf);
        Time.Advance(2);
        Assert.True(Gorunuyor(gorev));
        Assert.False(gorev.Kamera.activeSelf);
    }

    [Theory]
    [InlineData(Gorevim.Saat, "UstKatSonOda", "UstKatSonOdaKapiAnim")]
    [InlineData(Gorevim.Asansor, "AsansorKapi", "AsansorAcil")]
    [InlineData(Gorevim.Tuvalet, "TuvaletKapi", "TuvaletKapiAcil")]
    [InlineData(Gorevim.Kat2Oda1, "Kat2Oda1Kapi", "Kat2Oda1Acil")]
    public void KapiGorevleriCanliCozulunce(Gorevim gorevim, string kapi, string klip)
    {
        var gorev = Sahne.Kur(gorevim);
        gorev.GorevBasarili(true);
        // The door is found by its field name, which Kur gave it, and its clip plays at once.
        Assert.Equal(klip, GameObject.Find(kapi).GetComponent<Animator>().state);
        // At 2 s the player view is still hidden, and by 3 s it is back.
        Time.Advance(2);
        Assert.False(Gorunuyor(gorev));
        Time.Advance(1);
        Assert.True(Gorunuyor(gorev));
        Assert.False(gorev.Kamera.activeSelf);
        Assert.True(gorev.Tamamlandi);
    }

    [Fact]
    public void KayitYuklenince()
    {
        var gorev = Sahne.Kur(Gorevim.Kitaplik);
        // With false, the book is on by 2 s, with no camera and no sound.
        gorev.GorevBasarili(false);
        Time.Advance(2);
        Assert.True(gorev.KilitKitap.activeSelf);
        Assert.False(gorev.Kamera.activeSelf || SesCaldi("Item") || SesCaldi("KapiAcil"));
        Assert.True(Gorunuyor(gorev));

        gorev = Sahne.Kur(Gorevim.Asansor);
        gorev.GorevBasarili(false);
        Assert.False(gorev.AsansorKapi.activeSelf);
        // The state stays null because Play was never called on the door.
        Assert.Null(gorev.AsansorKapi.GetComponent<Animator>().state);
    }

    [Fact]
    public void MorgSandiksizCozulunce()
    {
        var gorev = Sahne.Kur(Gorevim.Morg);
        gorev.GorevBasarili(true);
        Assert.Equal("MorgBolmeAcil", gorev.MorgBolme.GetComponent<Animator>().state);
        Time.Advance(2);
        Assert.True(Gorunuyor(gorev) && gorev.Sandik.activeSelf);
        Assert.False(gorev.Kamera.activeSelf);
    }

    [Theory]
    [InlineData("Sandik")]
    [InlineData("Tabanca")]
    public void MorgEsyaVarkenSandikKalkar(string esya)
    {
        var gorev = Sahne.Kur(Gorevim.Morg);
        // Either item is enough to make Sandik go off straight away.
        gorev.Karakter.GetComponent<Karakter>().Items.Add(esya);
        gorev.GorevBasarili(true);
        Assert.False(gorev.Sandik.activeSelf);
        Time.Advance(2);
        Assert.True(Gorunuyor(gorev));
        Assert.False(gorev.Kamera.activeSelf);
    }

    [Fact]
    public void PcIkiAsamada()
    {
        var gorev = Sahne.Kur(Gorevim.Pc);
        var collider = gorev.GetComponent<BoxCollider>();
        gorev.GorevBasarili(true);
        Assert.False(gorev.UstKat2nciOda.activeSelf || gorev.FlashBackZombie.activeSelf);
        Assert.True(gorev.IlkKat1nciOda.activeSelf);
        // The first call only reaches stage 1; the collider stays off at 9 s and is on again by 10
        // s.
        Assert.Equal(1, gorev.Durum);
        Time.Advance(9);
        Assert.False(collider.enabled);
        Time.Advance(1);
        Assert.True(collider.enabled);

        // The second call hides the room and PCCanvas and takes away the Gorev tag.
        gorev.GorevBasarili(true);
        Assert.False(gorev.IlkKat1nciOda.activeSelf || gorev.transform.FindChild("PCCanvas").gameObject.activeSelf);
        Assert.Equal("Untagged", gorev.gameObject.tag);
    }

    [Fact]
    public void Asansor()
    {
        var gorev = Sahne.Kur(Gorevim.Asansor);
        var animator = gorev.AsansorKabini.GetComponent<Animator>();
        // The setter both plays a clip and sets Asagida, so down and up each show in both.
        gorev.AsansorDurumu = true;
        Assert.True(animator.state == "elevatorAnimation" && animator.GetBool("Asagida"));
        gorev.AsansorDurumu = false;
        Assert.True(animator.state == "elevatorAnimationters" && !animator.GetBool("Asagida"));
    }
}
