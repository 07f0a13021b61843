/*
 * When a task is completed, this component applies the task's effect to the scene: it opens doors
 * through Animator states, hides or shows objects and plays sounds from the "Sound" object.
 * GorevBasarili is the entry point and branches on Gorevim. When canli is true, most cases switch
 * on Kamera, hide the player model and Canvas, then schedule Invoke callbacks that restore the
 * view after a delay. AcilacakObje and KapatilacakObje are single slots read by those delayed
 * callbacks, so each must be set before its Invoke fires. When canli is false, the door and object
 * changes are still applied, but without the camera swap, sounds or timed view restore.
 */
using UnityEngine;

public class Gorev : MonoBehaviour {
    

    public Gorevim Gorevim;
    public GameObject Kamera;
    public GameObject KilitKitap;
    public GameObject UstKatHastaOdaKapi;
    public GameObject UstKatSonOda;
    public GameObject AsansorKapi;
    public GameObject TuvaletKapi;
    public GameObject MorgBolme;
    public GameObject Sandik;
    public GameObject Karakter;
    public GameObject Kanvas;
    public GameObject UstKat2nciOda;
    public GameObject IlkKat1nciOda;
    public GameObject Kat2Oda1Kapi;
    public GameObject FlashBackZombie;

    public GameObject AsansorKabini;
    /// <summary>
    /// Step counter read only by the Pc case: 0 runs the first stage, and 1 runs the second.
    /// </summary>
    public int Durum;
    public bool Tamamlandi;

    /// <summary>
    /// Holds the last canli passed to GorevBasarili; ObjeAc reads it to decide whether to play the
    /// Kitaplik sounds.
    /// </summary>
    public bool NewGame = true;

    /// <summary>
    /// Each slot holds one object, so a second GorevBasarili call before the pending Invoke runs
    /// replaces the first target.
    /// </summary>
    private GameObject AcilacakObje;
    private GameObject KapatilacakObje;

    public bool asansorDurumu;
    /// <summary>
    /// True plays "elevatorAnimation" and sets the Animator bool "Asagida"; false plays
    /// "elevatorAnimationters" and clears it. AsansorKabini must be assigned and must carry an
    /// Animator.
    /// </summary>
    public bool AsansorDurumu {
        get {
            return asansorDurumu;
        }
        set {
            asansorDurumu = value;
            if (value == true)
            {
                AsansorKabini.GetComponent<Animator>().Play("elevatorAnimation");
                AsansorKabini.GetComponent<Animator>().SetBool("Asagida", true);
            }
            else
            {
                AsansorKabini.GetComponent<Animator>().Play("elevatorAnimationters");
                AsansorKabini.GetComponent<Animator>().SetBool("Asagida", false);
            }
        }
    }
	
    /// <summary>
    /// Looks up the player and the UI by object name, replacing any Inspector values;
    /// KarakterGoruntuKapat and KarakterGoruntuAc depend on both being found.
    /// </summary>
    void Awake()
    {
        Karakter = GameObject.Find("PLAYER");
        Kanvas = GameObject.Find("Canvas");
    }

    /// <summary>
    /// Every case except Pc sets Tamamlandi; in Pc only a stage that actually runs (Durum 0 or 1)
    /// sets it.
    /// </summary>
    public void GorevBasarili(bool canli)
    {
        NewGame = canli;
        Debug.Log(Gorevim.ToString());
        switch (Gorevim)
        {
            case Gorevim.Kitaplik:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                }
                
                AcilacakObje = KilitKitap;
                // Timeline when canli is true: Kamera shows at 0 s, KilitKitap appears at 2 s, and
                // the player view returns and Kamera hides at 4 s.
                Invoke("ObjeAc", 2);
                UstKatHastaOdaKapi.SetActive(false);
                if (canli == true)
                {
                    KapatilacakObje = Kamera;
                    Invoke("KarakterGoruntuAc", 4);
                    Invoke("ObjeKapat", 4);
                }
                
                Tamamlandi = true;
                break;
            case Gorevim.Saat:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                    GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
                }
                
                UstKatSonOda.GetComponent<Animator>().Play("UstKatSonOdaKapiAnim");
                if (canli == true)
                {
                    KapatilacakObje = Kamera;
                    Invoke("KarakterGoruntuAc", 3);
                    Invoke("ObjeKapat", 3);  
                }
                
                Tamamlandi = true;
                break;
            case Gorevim.Asansor:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                    // Turning the door off and on again resets its Animator before it is enabled
                    // and AsansorAcil is played.
                    AsansorKapi.SetActive(false);
                    AsansorKapi.SetActive(true);

                    AsansorKapi.GetComponent<Animator>().enabled = true;
                    AsansorKapi.GetComponent<Animator>().Play("AsansorAcil");
                }
                else
                {
                    // Without canli, the elevator door is simply hidden instead of animated open.
                    AsansorKapi.SetActive(false);
                }
                

                if (canli == true)
                {
                    KapatilacakObje = Kamera;
                    Invoke("KarakterGoruntuAc", 3);
                    Invoke("ObjeKapat", 3);
                }
                
                Tamamlandi = true;
                break;
            case Gorevim.Tuvalet:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                }
                
                TuvaletKapi.GetComponent<Animator>().Play("TuvaletKapiAcil");
                if ( canli == true)
                {
                    GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
                    KapatilacakObje = Kamera;
                    Invoke("KarakterGoruntuAc", 3);
                    Invoke("ObjeKapat", 3);
                }
                
                Tamamlandi = true;
                break;
            case Gorevim.Morg:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                }
                
                MorgBolme.GetComponent<Animator>().Play("MorgBolmeAcil");
                // The chest object is removed if the player's Items already contains "Sandik" or
                // "Tabanca".
                if ( Karakter.GetComponent<Karakter>().Items.Contains("Sandik") == true || Karakter.GetComponent<Karakter>().Items.Contains("Tabanca") == true)
                {
                    Sandik.SetActive(false);
                }
                if ( canli == true)
                {
                    KapatilacakObje = Kamera;
                    Invoke("ObjeKapat", 2);
                    Invoke("KarakterGoruntuAc", 2);
                }
                Tamamlandi = true;
                break;
            case Gorevim.Pc:
                // Durum 0 hides UstKat2nciOda and FlashBackZombie, advances to stage 1, and turns
                // this object's BoxCollider off for 10 s. This stage never activates Kamera.
                if (Durum == 0)
                {
                    UstKat2nciOda.SetActive(false);
                    if ( canli == true)
                    {
                        GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
                    }
                    Durum = 1;
                    Tamamlandi = true;
                    GetComponent<BoxCollider>().enabled = false;
                    // ColliderAc re-enables the collider, so the second stage can only be
                    // triggered after this delay.
                    Invoke("ColliderAc", 10);
                    FlashBackZombie.SetActive(false);
                }
                else if (Durum == 1)
                {
                    // The second stage hides IlkKat1nciOda and the PCCanvas child, then removes
                    // the tag. ObjeKapat after 1 s hides Kamera only if canli put it in the slot.
                    IlkKat1nciOda.SetActive(false);
                    if ( canli == true)
                    {
                        GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
                        KapatilacakObje = Kamera;
                    }
                    
                    transform.FindChild("PCCanvas").gameObject.SetActive(false);
                    gameObject.tag = "Untagged";
                    Tamamlandi = true;
                    Invoke("ObjeKapat", 1);
                }
                break;
            case Gorevim.Kat2Oda1:
                if ( canli == true)
                {
                    Kamera.SetActive(true);
                    KarakterGoruntuKapat();
                    GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
                }
                
                Kat2Oda1Kapi.GetComponent<Animator>().Play("Kat2Oda1Acil");
                if ( canli == true)
                {
                    KapatilacakObje = Kamera;
                    Invoke("KarakterGoruntuAc", 3);
                }
                
                Tamamlandi = true;
                // This call runs even when canli is false; in that case the slot normally holds
                // nothing and ObjeKapat does nothing.
                Invoke("ObjeKapat", 3);
                break;
        }
    }

    public void ColliderAc()
    {
        GetComponent<BoxCollider>().enabled = true;
        
    }
    /// <summary>
    /// Hides the child named "Karakter" under the player and the whole Canvas; KarakterGoruntuAc
    /// reverses both.
    /// </summary>
    public void KarakterGoruntuKapat()
    {
        Karakter.transform.FindChild("Karakter").gameObject.SetActive(false);
        Kanvas.SetActive(false);
    }

    public void KarakterGoruntuAc()
    {
        Karakter.transform.FindChild("Karakter").gameObject.SetActive(true);
        Kanvas.SetActive(true);
    }
    public void ObjeAc()
    {
        // A null slot is skipped, so ObjeAc is harmless if nothing was queued.
        if (AcilacakObje != null)
        {   
            AcilacakObje.SetActive(true);

        }
        // Clears the slot so a repeated call cannot re-open the same object.
        AcilacakObje = null;
        
        // The item and door sounds play only for the Kitaplik task and only when the last call had
        // canli set.
        if (Gorevim == Gorevim.Kitaplik && NewGame == true)
        {
            Debug.Log("Ses caldi");
            Debug.Log(NewGame.ToString());
            GameObject.Find("Sound").transform.FindChild("Item").GetComponent<AudioSource>().Play();
            GameObject.Find("Sound").transform.FindChild("KapiAcil").GetComponent<AudioSource>().Play();
        }

        
    }

    public void ObjeKapat()
    {
        // Deactivates the queued object and empties the slot, so later calls do nothing until the
        // slot is filled again.
        if (KapatilacakObje != null)
        {
            KapatilacakObje.SetActive(false);
            if (KapatilacakObje.name == "SandikGorev")
            {
                KapatilacakObje = Kamera;
                Invoke("ObjeKapat", 1);
            }
            KapatilacakObje = null;
        }
        
    }
    
}
