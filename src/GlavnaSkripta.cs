/*
 * Drives a character-builder scene in which the user cycles textures on head, arm, leg, torso and
 * karlica pieces with arrow buttons or a shuffle, then opens an options screen that captures the
 * character to a PNG and hands the file to methods on the Android activity. Update works as a
 * small state machine over the menu flags, prviMeni for the editor and treciMeni for the options
 * screen, and turns each mouse click into a raycast that is compared against button transforms.
 * Each body part is a pair of objects with a flag saying which one is on screen: a change loads
 * the new texture onto the hidden object and animates the two past each other. The sound setting
 * and a launch counter persist through PlayerPrefs. Capture and native calls run as coroutines
 * that hide the overlay, move or zoom the camera, and restore both afterwards.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Clicks play their sounds through this component's own AudioSource (audio.PlayOneShot), and every
/// button, part, camera and overlay reference below is assigned in the Inspector.
/// </summary>
public class GlavnaSkripta : MonoBehaviour {

    public float updateInterval = 0.5F;    
    float lastInterval;
    int frames = 0;    
    float fps;  
    /// <summary>
    /// True while the editor screen takes clicks. Escape and the click handling in Update branch on
    /// this flag and on treciMeni, and the transitions between the two screens set one flag and
    /// clear the other.
    /// </summary>
    private bool prviMeni = true;
	/// <summary>
	/// Each pom_ flag records which object of a part's pair is on screen. True means the *1 object
	/// is showing, so the next change puts the texture on *2 and slides it in while *1 slides out,
	/// and then the flag flips to false.
	/// </summary>
	bool pom_glava = true;
	bool pom_karlica = true;
	bool pom_kosa = true;
	bool pom_krila = true;
	bool pom_noge = true;
	bool pom_oci = true;
	bool pom_rep = true;
	bool pom_ruke = true;
	bool pom_torzo = true;
	bool pom_usi = true;
	bool pom_usta = true;
	/// <summary>
	/// Gate for DrugeReklame. It is cleared after the first native call, so the call is made at
	/// most once while this component lives.
	/// </summary>
	bool reklame = true;
	
	/// <summary>
	/// Current texture index for each part. It builds resource names such as glava-08 for 8 or
	/// glava-021 for 21, because the prefix ends in 0 and the number is appended. The first arrow
	/// press steps from these starting values: head 8 goes to 7 or 9.
	/// </summary>
	int brojac_glava = 8;
	int brojac_karlica = 11;
	int brojac_kosa = 1;
	int brojac_krila = 1;	
	int brojac_noge = 11;
	int brojac_oci = 1;
	int brojac_rep = 1;
	int brojac_ruke = 11;
	int brojac_torzo = 11;
	int brojac_usi = 1;
	int brojac_usta = 1;	
	
	/// <summary>
	/// Set in Start to a rounded eighth of the screen height, for example 90 for a screen 720
	/// pixels tall.
	/// </summary>
	int velicina_dugmeta = 1;
	private bool drugiMeni;
	private bool treciMeni;

    /// <summary>
    /// Overlay objects of the options screen. They are shown on entering it and hidden during every
    /// capture so they stay out of the image. Start gives ZadnjiLok's material its localized
    /// texture.
    /// </summary>
    public GameObject ZadnjiLok;
    public GameObject ZadnjiPoz;
    /// <summary>
    /// Options-screen buttons matched by index in Update: 0 and 6 return to the editor, 1 is
    /// contact, 2 facebook, 3 save, 4 start over and 5 wallpaper. Every hit on that screen reads
    /// indices 0 to 6, so the array needs at least seven entries.
    /// </summary>
    public GameObject[] dugmici2;
    public Texture[] dugmici;    
    public Texture nevidljiva;
    public GUISkin zaDugmice;
    public GUISkin crna;
	int paljenje;
	int pitao;

    public GameObject[] Pozadine;
	public GameObject soundHolder;
	public Camera kamera;
	
	/// <summary>
	/// Static, so the value outlives a scene reload within the same process. The first Update after
	/// a load still replaces it with the PlayerPrefs key zvuk.
	/// </summary>
	private static bool soundonoff = true;
	bool mute;
	int brojac_pozadina = 0;
	int br_dela = 0;
	public GUIStyle facebookdugme;
    public GUIStyle savedugme;
    public GUIStyle wallpaperdugme;
    public GUIStyle contactdugme;
    public GUIStyle canceldugme;
    public GUIStyle startoverdugme;
    public GUIStyle levodugme;
    public GUIStyle desnodugme;
    public GUIStyle okdugme;
    public GUIStyle blackBox;

	/// <summary>
	/// Each part is a pair of objects that carry matching slide animations. The pom_ flag of the
	/// part tells which object is current.
	/// </summary>
	public GameObject glava1;
	public GameObject glava2;
	public GameObject karlica1;
	public GameObject karlica2;
	public GameObject kosa1;
	public GameObject kosa2;
	public GameObject krila1;
	public GameObject krila2;
	public GameObject noge1;
	public GameObject noge2;
	public GameObject oci1;
	public GameObject oci2;
	public GameObject rep1;
	public GameObject rep2;
	public GameObject ruke1;
	public GameObject ruke2;
	public GameObject torzo1;
	public GameObject torzo2;
	public GameObject usi1;
	public GameObject usi2;
	public GameObject usta1;
	public GameObject usta2;

	public AudioClip clip;
    public AudioClip clipRandom;
    public AudioClip pozadinska;
	/// <summary>
	/// Start assigns one entry to ZadnjiLok, chosen by a language index from 0 to 10, and falls
	/// back to entry 0.
	/// </summary>
	public Texture[] LokalizacijaTex;
	
	private Vector3 sredina;
	/// <summary>
	/// Camera position recorded in Start so each capture can put the camera back after moving it to
	/// kamerasredina.
	/// </summary>
	private Vector3 startnaPozicija;
	private Vector3 poz_desno;
	private Vector3 poz_sredina;
	/// <summary>
	/// Camera position used while capturing the character for facebook, contact and save.
	/// </summary>
	private Vector3 kamerasredina;
	private Vector3 kamerasredina2;
	
	/// <summary>
	/// Full path of the most recent PNG written by a capture coroutine. It is passed to the Android
	/// calls.
	/// </summary>
	private string imefajla = string.Empty;
	/// <summary>
	/// Language code as a decimal string that Start parses with int.Parse.
	/// </summary>
	private string Lokalizacija = "0";
	private int lok;
	/// <summary>
	/// True until the first Update has applied the saved sound setting, so that load happens only
	/// once per scene.
	/// </summary>
	private bool zvuk = true;

	// JEDINSTVENE DUGMICI
	public GameObject DugmeGlavaLevo;
	/// <summary>
	/// These button objects need colliders, because clicks are found with Physics.Raycast and
	/// matched by comparing transforms.
	/// </summary>
	public GameObject DugmeGlavaDesno;
	public GameObject DugmeRukeLevo;
	public GameObject DugmeRukeDesno;
	public GameObject DugmeNogeLevo;
	public GameObject DugmeNogeDesno;
	public GameObject DugmeTorzoLevo;
	public GameObject DugmeTorzoDesno;
	public GameObject DugmePlastLevo;
	public GameObject DugmePlastDesno;
	public GameObject DugmeSoundOn;
	public GameObject DugmeSoundOff;
	public GameObject DugmeMoreApps;
	public GameObject DugmeShuffle;
	public GameObject DugmeOK;
	public GameObject DugmeBack;
    public GameObject DugmeSkloniDugmice;
    public GameObject DugmeZaSve; 

	// ODDUGMICI
	public ParticleEmitter partikliRuka1;
	/// <summary>
	/// Emitter prefabs. Each part change clones one with Instantiate and fires it once; an arm
	/// change fires both arm emitters.
	/// </summary>
	public ParticleEmitter partikliRuka2;
	public ParticleEmitter partikliGlava;
	public ParticleEmitter partikliNoge;
	public ParticleEmitter partikliTrup;

	public RenderTexture tekstura;
	/// <summary>
	/// Counts clicks on the part arrows and on shuffle. When it has reached 5, the next editor
	/// click starts DrugeReklame.
	/// </summary>
	private int brojklikova;

    /// <summary>
    /// Sets up the localized texture, the launch counter for the rating prompt, the camera
    /// positions and the save folder. It runs before the first Update, which then applies the saved
    /// sound setting.
    /// </summary>
    void Start ()
    {
		// STAVLJA TEKSTURU NA OSNOVU LOKALIZACIJE
		Lokalizacija = null;
		// Lokalizacija is set to null on the line above, so control goes to the else branch and
		// ZadnjiLok gets LokalizacijaTex[0].
		if (Lokalizacija != null) 
		{
			// int.Parse throws a FormatException on a string that is not a number. Parsed values
			// outside 0 to 10 fall to the default case and use entry 0.
			lok = int.Parse(Lokalizacija);
			switch (lok) 
			{
				case 0:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [0];
				break;
				case 1:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [1];
				break;
				case 2:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [2];
				break;
				case 3:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [3];
				break;
				case 4:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [4];
				break;
				case 5:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [5];
				break;
				case 6:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [6];
				break;
				case 7:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [7];
				break;
				case 8:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [8];
				break;
				case 9:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [9];
				break;
				case 10:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [10];
				break;
				default:
				ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [0];
				break;
			}
		}
		else
		{
			ZadnjiLok.renderer.material.mainTexture = LokalizacijaTex [0];
		}
	
		// The launch counter cycles 1, 2, 0. A missing key or a stored 0 becomes 1, a stored 1
		// becomes 2, and a stored 2 shows the rating prompt at once and resets to 0. Launches that
		// store 1 or 2 show it through Cekaj3Minuta after 180 seconds instead.
		if (PlayerPrefs.HasKey ("Paljenje")) 
		{
			paljenje = PlayerPrefs.GetInt ("Paljenje");
		}
		if (paljenje == 2) 
		{
			StartCoroutine (Pitaj ());
			paljenje = 0;
		}
		else 
		{
			paljenje = paljenje + 1;
		}
		// Written back on every launch, so the cycle advances even when the app closes before the
		// timer fires.
		PlayerPrefs.SetInt ("Paljenje", paljenje);
		if (paljenje != 0) 
		{
			StartCoroutine(Cekaj3Minuta());
		}
		
        lastInterval = Time.realtimeSinceStartup;
		frames = 0;
		
		// Camera placement for the capture coroutines. startnaPozicija keeps the position the
		// scene gave the camera so those coroutines can restore it.
		kamerasredina = new Vector3 (0, 0, 40);
		kamerasredina2 = new Vector3 (0, -0.2f, 55);
		sredina = new Vector3 (0, 0.6511955f, -1.0f);
		poz_desno = new Vector3 (-20f, 0.6511955f, 0);
		startnaPozicija = kamera.transform.position;
		
		velicina_dugmeta = Mathf.RoundToInt (Screen.height / 8f);

        // PUSTA ZVUK PRILIKOM POCETKA
        soundHolder.audio.Play();
		// The capture coroutines write into this folder with File.WriteAllBytes, which throws when
		// the directory is missing, so the folder is created up front.
		if (!System.IO.Directory.Exists (Application.persistentDataPath + "/Make ME a Superhero"))
        {
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/Make ME a Superhero");
		}
    }

	void Awake()
	{
	}

    /// <summary>
    /// Each frame this applies the saved sound setting once, then handles options-screen clicks,
    /// then Escape, then editor clicks. The options block runs first, so a click there that returns
    /// to the editor has already set prviMeni when the editor block is checked in the same frame.
    /// </summary>
    void Update () 
    {
        // UCITAVA ZADNJI STANJE ZVUK NA OSNOVU ZADNJEG
 		if (zvuk) 
		{
			// A missing key counts as sound on. A stored 1 means on, and any other stored value
			// means off.
			if(PlayerPrefs.HasKey("zvuk"))
			{
				if (PlayerPrefs.GetInt("zvuk") == 1)
				{
					soundonoff = true;
				}
				else
				{
					soundonoff = false;
				}
			}
			else
			{
				soundonoff = true;
			}
			// MUTE ZA ZVUK

			if (soundonoff) 
			{
				// The listener volume gates all audio. Only the sound button that switches to the
				// other state is left active, so both are never visible together.
				mute = false;
				AudioListener.volume = 100;
                DugmeSoundOn.SetActive(false);
                DugmeSoundOff.SetActive(true);
			} 
			else 
			{
				mute = true;
				AudioListener.volume = 0;
                DugmeSoundOn.SetActive(true);
                DugmeSoundOff.SetActive(false);
			}
			// Cleared so PlayerPrefs is read only on the first frame. After that, the state
			// changes only through the sound buttons.
			zvuk = false;
		}

        // ZA POSLEDNJI MENI I KLIKOVI PRILIKOM OPCIJE U POSLEDNJEM MENIJU
        if(treciMeni)
        {
            // The options screen raycasts through kamera, while the editor block uses Camera.main.
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = kamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log(hit.transform.name);
                    // The checks are separate ifs rather than an else-if chain, and each compares
                    // the hit transform with one dugmici2 entry.
                    if (hit.transform == dugmici2[2].transform) // Facebook
                    {
						StartCoroutine(Facebook());
						// StartCoroutine has only run the coroutine to its first yield. It
						// continues over later frames while this click sound plays.
						audio.PlayOneShot(clip);
						Debug.Log ("facebook");
                    }
                    if (hit.transform == dugmici2[3].transform) // Save To SD
                    {                        
						StartCoroutine(SaveToSD());						
						audio.PlayOneShot(clip);
						Debug.Log ("facebook");
					}
                    if (hit.transform == dugmici2[1].transform)// Contact
                    {
						StartCoroutine(ContactPhoto());		
						audio.PlayOneShot(clip);
						Debug.Log ("contact");
					}
                    if (hit.transform == dugmici2[5].transform)// Wallpaper
                    {
						StartCoroutine(Wallpaper());	
						audio.PlayOneShot(clip);
						Debug.Log ("wallpaper");
					}
                    // Start over stores the sound state as zvuk 1 or 0, sets izdruge to 1 and
                    // loads scene index 0. The load destroys this object and stops its running
                    // coroutines.
                    if (hit.transform == dugmici2[4].transform)// Start over
                    {
                        if (soundonoff)
                        {
                            PlayerPrefs.SetInt("zvuk", 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("zvuk", 0);
                        }
                        PlayerPrefs.SetInt("izdruge", 1);
                        Application.LoadLevel(0);
					}
                    if (hit.transform == dugmici2[0].transform)// Menu
                    {
                        // Returns to the editor by hiding the overlay and showing the editor's
                        // button groups again.
                        audio.PlayOneShot(clip);
                        prviMeni = true;
                        treciMeni = false;
                        ZadnjiLok.SetActiveRecursively(false);
                        ZadnjiPoz.active = false;
                        DugmeZaSve.SetActive(true);
                        DugmeSkloniDugmice.SetActive(true);
                    }  				
                    // Does the same as index 0, then Promeni toggles DugmeZaSve, which was just
                    // activated. The editor therefore opens with that group hidden.
                    if (hit.transform == dugmici2[6].transform)// Menu
                    {
                        audio.PlayOneShot(clip);
                        prviMeni = true;
                        treciMeni = false;
                        ZadnjiLok.SetActiveRecursively(false);
                        ZadnjiPoz.active = false;
                        DugmeZaSve.SetActive(true);
                        DugmeSkloniDugmice.SetActive(true);
                        Promeni();
                    }
				}
			}
		}
		// BUTTON BACK
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			// Escape leaves the scene from the editor, steps back from the drugiMeni state, or
			// closes the options screen the same way dugmici2[0] does.
			if (prviMeni)
            {
                if (soundonoff)
                {
                    // Saved here because soundonoff is reloaded from this key on the first frame
                    // after the reload.
                    PlayerPrefs.SetInt("zvuk", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("zvuk", 0);
                }
                PlayerPrefs.SetInt("izdruge", 1);
                Application.LoadLevel(0);

			}
			else if (drugiMeni) 
			{
				prviMeni = true;
				drugiMeni = false;
			}
            else if (treciMeni)
            {
                prviMeni = true;
                treciMeni = false;
                ZadnjiLok.SetActiveRecursively(false);
                ZadnjiPoz.active = false;
                DugmeZaSve.SetActive(true);
                DugmeSkloniDugmice.SetActive(true);
            }
		}

        // KLIK NA PRVI MENI I KLIKOVI PRILIKOM OPCIJE U PRVOM MENIJU
   		if (prviMeni) 
        {
            // Editor clicks. Only the first matching branch of the else-if chain below runs for a
            // given hit.
            if (Input.GetMouseButtonDown(0))
            {
                // Checked before this click is counted. The ad call therefore starts on any editor
                // click after five counted ones, and reklame limits it to one native call.
                if (brojklikova == 5)
                {
                    StartCoroutine(DrugeReklame());
                }
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    // The left arrow steps the head down by one and wraps from 1 to 21: at 8 it
                    // loads glava-07, at 1 it loads glava-021. The hidden object of the pair gets
                    // the texture and slides in from the right, the shown one slides out to the
                    // left, then pom_glava flips.
                    if (hit.transform == DugmeGlavaLevo.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            if (brojac_glava>1)
				        {
					        if (pom_glava)
					        {
						        brojac_glava = brojac_glava-1;
						        // Resources.Load returns null when no texture under Resources has
						        // that name, and the as-cast keeps it null, so the material is
						        // left with no texture.
						        Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
						        glava2.renderer.material.mainTexture = SlikaGlave;
						        glava2.animation.Play("glava od desno");
						        // A fresh clone of the prefab is made for each change, and Emit
						        // fires its particles once.
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
                                pe.Emit();
						        glava1.animation.Play("glava na levo");
						        // Flipped so the next change dresses glava1, the object now
						        // sliding out.
						        pom_glava = false; 
					        }
					        else
					        {
						        brojac_glava = brojac_glava-1;
						        Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
						        glava1.renderer.material.mainTexture = SlikaGlave;
						        glava1.animation.Play("glava od desno");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava2.animation.Play("glava na levo");
						        pom_glava = true;	
					        }
				        }
				        else
				        {
					        if (pom_glava)
					        {		
						        brojac_glava=21;
						        Texture SlikaGlave = Resources.Load("glava-021") as Texture;
						        glava2.renderer.material.mainTexture = SlikaGlave;
						        glava2.animation.Play("glava od desno");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava1.animation.Play("glava na levo");
						        pom_glava = false;
						        
					        }
					        else
					        {
						        brojac_glava=21;
						        Texture SlikaGlave = Resources.Load("glava-021") as Texture;
						        glava1.renderer.material.mainTexture = SlikaGlave;
						        glava1.animation.Play("glava od desno");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava2.animation.Play("glava na levo");
						        pom_glava = true;
						        
					        }
				        }
				        // Frees assets that no material still references, such as the texture the
				        // incoming object carried before it was redressed.
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeGlavaDesno.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            // Mirrors the left arrow. The index goes up by one and 21 wraps to 1, the
			            // incoming object slides in from the left and the other leaves to the
			            // right.
			            if (brojac_glava<21)
				        {
					        if (pom_glava)
					        {
						        brojac_glava = brojac_glava+1;
						        Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
						        glava2.renderer.material.mainTexture = SlikaGlave;
						        glava2.animation.Play("glava od levo");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
                                pe.Emit();
						        glava1.animation.Play("glava na desno");
						        pom_glava = false; 
					        }
					        else
					        {
						        brojac_glava = brojac_glava+1;
						        Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
						        glava1.renderer.material.mainTexture = SlikaGlave;
						        glava1.animation.Play("glava od levo");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava2.animation.Play("glava na desno");
						        pom_glava = true;	
					        }
				        }
				        else
				        {
					        if (pom_glava)
					        {			
						        brojac_glava=1;
						        Texture SlikaGlave = Resources.Load("glava-01") as Texture;
						        glava2.renderer.material.mainTexture = SlikaGlave;
						        glava2.animation.Play("glava od levo");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava1.animation.Play("glava na desno");
						        pom_glava = false;
						        
					        }
					        else
					        {
						        brojac_glava=1;
						        Texture SlikaGlave = Resources.Load("glava-01") as Texture;
						        glava1.renderer.material.mainTexture = SlikaGlave;
						        glava1.animation.Play("glava od levo");
						        ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
						        pe.Emit();
						        glava2.animation.Play("glava na desno");
						        pom_glava = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeRukeLevo.transform)
                    {
                        // Arms follow the same pattern over 1 to 17 with ruke-0N textures, for
                        // example ruke-09 for 9. Each change fires both arm emitters.
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            if (brojac_ruke>1)
				        {
					        if (pom_ruke)
					        {
						        brojac_ruke = brojac_ruke-1;
						        Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
						        ruke2.renderer.material.mainTexture = SlikaRuke;
						        ruke2.animation.Play("ruke od desno");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
						        ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
						        pe1.Emit();
						        ruke1.animation.Play("ruke na levo");
						        pom_ruke = false; 
					        }
					        else
					        {
						        brojac_ruke = brojac_ruke-1;
						        Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
						        ruke1.renderer.material.mainTexture = SlikaRuke;
						        ruke1.animation.Play("ruke od desno");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke2.animation.Play("ruke na levo");
						        pom_ruke = true;	
					        }
				        }
				        else
				        {
					        if (pom_ruke)
					        {		
						        // Going left from 1 wraps to the last arm texture, ruke-017.
						        brojac_ruke=17;
						        Texture SlikaRuke = Resources.Load("ruke-017") as Texture;
						        ruke2.renderer.material.mainTexture = SlikaRuke;
						        ruke2.animation.Play("ruke od desno");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke1.animation.Play("ruke na levo");
						        pom_ruke = false;
						        
					        }
					        else
					        {
						        brojac_ruke=17;
						        Texture SlikaRuke = Resources.Load("ruke-017") as Texture;
						        ruke1.renderer.material.mainTexture = SlikaRuke;
						        ruke1.animation.Play("ruke od desno");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke2.animation.Play("ruke na levo");
						        pom_ruke = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeRukeDesno.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            // 17 is the upper bound here, so pressing right at 17 wraps to ruke-01.
			            if (brojac_ruke<17)
				        {
					        if (pom_ruke)
					        {
						        brojac_ruke = brojac_ruke+1;
						        Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
						        ruke2.renderer.material.mainTexture = SlikaRuke;
						        ruke2.animation.Play("ruke od levo");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke1.animation.Play("ruke na desno");
						        pom_ruke = false; 
					        }
					        else
					        {
						        brojac_ruke = brojac_ruke+1;
						        Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
						        ruke1.renderer.material.mainTexture = SlikaRuke;
						        ruke1.animation.Play("ruke od levo");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke2.animation.Play("ruke na desno");
						        pom_ruke = true;	
					        }
				        }
				        else
				        {
					        if (pom_ruke)
					        {			
						        brojac_ruke=1;
						        Texture SlikaRuke = Resources.Load("ruke-01") as Texture;
						        ruke2.renderer.material.mainTexture = SlikaRuke;
						        ruke2.animation.Play("ruke od levo");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke1.animation.Play("ruke na desno");
						        pom_ruke = false;
						        
					        }
					        else
					        {
						        brojac_ruke=1;
						        Texture SlikaRuke = Resources.Load("ruke-01") as Texture;
						        ruke1.renderer.material.mainTexture = SlikaRuke;
						        ruke1.animation.Play("ruke od levo");
						        ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
						        pe2.Emit();
					            ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
					            pe1.Emit();
						        ruke2.animation.Play("ruke na desno");
						        pom_ruke = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeNogeLevo.transform)
                    {
                        // Legs cycle 1 to 17 with noge-0N names: 9 loads noge-09 and 17 loads
                        // noge-017.
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            if (brojac_noge>1)
				        {
					        if (pom_noge)
					        {
						        brojac_noge = brojac_noge-1;
						        Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
						        noge2.renderer.material.mainTexture = SlikaNoge;
						        noge2.animation.Play("noge od desno");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge1.animation.Play("noge na levo");
						        pom_noge = false; 
					        }
					        else
					        {
						        brojac_noge = brojac_noge-1;
						        Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
						        noge1.renderer.material.mainTexture = SlikaNoge;
						        noge1.animation.Play("noge od desno");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge2.animation.Play("noge na levo");
						        pom_noge = true;	
					        }
				        }
				        else
				        {
					        if (pom_noge)
					        {		
						        brojac_noge=17;
						        Texture SlikaNoge = Resources.Load("noge-017") as Texture;
						        noge2.renderer.material.mainTexture = SlikaNoge;
						        noge2.animation.Play("noge od desno");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge1.animation.Play("noge na levo");
						        pom_noge = false;				        
					        }
					        else
					        {
						        brojac_noge=17;
						        Texture SlikaNoge = Resources.Load("noge-017") as Texture;
						        noge1.renderer.material.mainTexture = SlikaNoge;
						        noge1.animation.Play("noge od desno");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge2.animation.Play("noge na levo");
						        pom_noge = true;						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeNogeDesno.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            // At 17, the right arrow wraps to noge-01.
			            if (brojac_noge<17)
				        {
					        if (pom_noge)
					        {
						        brojac_noge = brojac_noge+1;
						        Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
						        noge2.renderer.material.mainTexture = SlikaNoge;
						        noge2.animation.Play("noge od levo");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge1.animation.Play("noge na desno");
						        pom_noge = false; 
					        }
					        else
					        {
						        brojac_noge = brojac_noge+1;
						        Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
						        noge1.renderer.material.mainTexture = SlikaNoge;
						        noge1.animation.Play("noge od levo");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge2.animation.Play("noge na desno");
						        pom_noge = true;	
					        }
				        }
				        else
				        {
					        if (pom_noge)
					        {			
						        brojac_noge=1;
						        Texture SlikaNoge = Resources.Load("noge-01") as Texture;
						        noge2.renderer.material.mainTexture = SlikaNoge;
						        noge2.animation.Play("noge od levo");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge1.animation.Play("noge na desno");
						        pom_noge = false;
						        
					        }
					        else
					        {
						        brojac_noge=1;
						        Texture SlikaNoge = Resources.Load("noge-01") as Texture;
						        noge1.renderer.material.mainTexture = SlikaNoge;
						        noge1.animation.Play("noge od levo");
						        ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
						        pe.Emit();
						        noge2.animation.Play("noge na desno");
						        pom_noge = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeTorzoLevo.transform)
                    {
                        // Torso textures use the trup-0N names over 1 to 16, and going below 1
                        // wraps to trup-016.
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            if (brojac_torzo>1)
				        {
					        if (pom_torzo)
					        {
						        brojac_torzo = brojac_torzo-1;
						        Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
						        torzo2.renderer.material.mainTexture = SlikaTorzo;
						        torzo2.animation.Play("torzo od desno");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo1.animation.Play("torzo na levo");
						        pom_torzo = false; 
					        }
					        else
					        {
						        brojac_torzo = brojac_torzo-1;
						        Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
						        torzo1.renderer.material.mainTexture = SlikaTorzo;
						        torzo1.animation.Play("torzo od desno");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo2.animation.Play("torzo na levo");
						        pom_torzo = true;	
					        }
				        }
				        else
				        {
					        if (pom_torzo)
					        {		
						        brojac_torzo=16;
						        Texture SlikaTorzo = Resources.Load("trup-016") as Texture;
						        torzo2.renderer.material.mainTexture = SlikaTorzo;
						        torzo2.animation.Play("torzo od desno");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo1.animation.Play("torzo na levo");
						        pom_torzo = false;
						        
					        }
					        else
					        {
						        brojac_torzo=16;
						        Texture SlikaTorzo = Resources.Load("trup-016") as Texture;
						        torzo1.renderer.material.mainTexture = SlikaTorzo;
						        torzo1.animation.Play("torzo od desno");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo2.animation.Play("torzo na levo");
						        pom_torzo = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeTorzoDesno.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            // Going right from 16 wraps to trup-01.
			            if (brojac_torzo<16)
				        {
					        if (pom_torzo)
					        {
						        brojac_torzo = brojac_torzo+1;
						        Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
						        torzo2.renderer.material.mainTexture = SlikaTorzo;
						        torzo2.animation.Play("torzo od levo");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo1.animation.Play("torzo na desno");
						        pom_torzo = false; 
					        }
					        else
					        {
						        brojac_torzo = brojac_torzo+1;
						        Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
						        torzo1.renderer.material.mainTexture = SlikaTorzo;
						        torzo1.animation.Play("torzo od levo");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo2.animation.Play("torzo na desno");
						        pom_torzo = true;	
					        }
				        }
				        else
				        {
					        if (pom_torzo)
					        {			
						        brojac_torzo=1;
						        Texture SlikaTorzo = Resources.Load("trup-01") as Texture;
						        torzo2.renderer.material.mainTexture = SlikaTorzo;
						        torzo2.animation.Play("torzo od levo");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo1.animation.Play("torzo na desno");
						        pom_torzo = false;
						        
					        }
					        else
					        {
						        brojac_torzo=1;
						        Texture SlikaTorzo = Resources.Load("trup-01") as Texture;
						        torzo1.renderer.material.mainTexture = SlikaTorzo;
						        torzo1.animation.Play("torzo od levo");
						        ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
						        pe.Emit();
						        torzo2.animation.Play("torzo na desno");
						        pom_torzo = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmePlastLevo.transform)
                    {
                        // The karlica pair cycles plast-0N textures over 1 to 15. It uses the
                        // krila animation clips and fires no particles.
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            if (brojac_karlica>1)
				        {
					        if (pom_karlica)
					        {
						        brojac_karlica = brojac_karlica-1;
						        Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
						        karlica2.renderer.material.mainTexture = SlikaKarlica;
						        karlica2.animation.Play("krila od desno");
						        karlica1.animation.Play("krila na levo");
						        pom_karlica = false; 
					        }
					        else
					        {
						        brojac_karlica = brojac_karlica-1;
						        Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
						        karlica1.renderer.material.mainTexture = SlikaKarlica;
						        karlica1.animation.Play("krila od desno");
						        karlica2.animation.Play("krila na levo");
						        pom_karlica = true;	
					        }
				        }
				        else
				        {
					        if (pom_karlica)
					        {		
						        brojac_karlica=15;
						        Texture SlikaKarlica = Resources.Load("plast-015") as Texture;
						        karlica2.renderer.material.mainTexture = SlikaKarlica;
						        karlica2.animation.Play("krila od desno");
						        karlica1.animation.Play("krila na levo");
						        pom_karlica = false;
						        
					        }
					        else
					        {
						        brojac_karlica=15;
						        Texture SlikaKarlica = Resources.Load("plast-015") as Texture;
						        karlica1.renderer.material.mainTexture = SlikaKarlica;
						        karlica1.animation.Play("krila od desno");
						        karlica2.animation.Play("krila na levo");
						        pom_karlica = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmePlastDesno.transform)
                    {
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clip);
			            // At 15, the right arrow wraps to plast-01.
			            if (brojac_karlica<15)
				        {
					        if (pom_karlica)
					        {
						        brojac_karlica = brojac_karlica+1;
						        Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
						        karlica2.renderer.material.mainTexture = SlikaKarlica;
						        karlica2.animation.Play("krila od levo");
						        karlica1.animation.Play("krila na desno");
						        pom_karlica = false; 
					        }
					        else
					        {
						        brojac_karlica = brojac_karlica+1;
						        Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
						        karlica1.renderer.material.mainTexture = SlikaKarlica;
						        karlica1.animation.Play("krila od levo");
						        karlica2.animation.Play("krila na desno");
						        pom_karlica = true;	
					        }
				        }
				        else
				        {
					        if (pom_karlica)
					        {			
						        brojac_karlica=1;
						        Texture SlikaKarlica = Resources.Load("plast-01") as Texture;
						        karlica2.renderer.material.mainTexture = SlikaKarlica;
						        karlica2.animation.Play("krila od levo");
						        karlica1.animation.Play("krila na desno");
						        pom_karlica = false;
						        
					        }
					        else
					        {
						        brojac_karlica=1;
						        Texture SlikaKarlica = Resources.Load("plast-01") as Texture;
						        karlica1.renderer.material.mainTexture = SlikaKarlica;
						        karlica1.animation.Play("krila od levo");
						        karlica2.animation.Play("krila na desno");
						        pom_karlica = true;
						        
					        }
				        }
				        Resources.UnloadUnusedAssets();
                    }
                    else if (hit.transform == DugmeSoundOn.transform)
                    {
                        // The sound buttons change only the in-memory state. It reaches
                        // PlayerPrefs only when the scene is left by Escape, Back or Start over.
                        soundonoff = true;
                        mute = false;
                        AudioListener.volume = 100;
                        DugmeSoundOn.SetActive(false);
                        DugmeSoundOff.SetActive(true);
                    }
                    else if (hit.transform == DugmeSoundOff.transform)
                    {
                        soundonoff = false;
                        mute = true;
                        AudioListener.volume = 0;
                        DugmeSoundOn.SetActive(true);
                        DugmeSoundOff.SetActive(false);
                    }
                    else if (hit.transform == DugmeMoreApps.transform)
                    {		
						// More Apps does not add to brojklikova, but while the count sits at 5
						// this click still starts DrugeReklame.
						StartCoroutine(MoreApps());
                    }
                    else if (hit.transform == DugmeShuffle.transform)
                    {
                        // Shuffle redraws all five indices and swaps every pair at once. A drawn
                        // index can equal the current one, and then the same texture slides back
                        // in.
                        brojklikova = brojklikova + 1;
                        audio.PlayOneShot(clipRandom);
						// Integer Random.Range excludes its upper bound, so each part gets the same
						// range the arrows cycle through (heads 1 to 21).
						brojac_glava = Random.Range(1, 22);
						brojac_karlica = Random.Range(1, 16);
						brojac_noge = Random.Range(1, 18);
						brojac_ruke = Random.Range(1, 18);
						brojac_torzo = Random.Range(1, 17);
						if (pom_glava)
						{					
							Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
							glava2.renderer.material.mainTexture = SlikaGlave;
							glava2.animation.Play("glava od desno");
							ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
							pe.Emit();
							glava1.animation.Play("glava na levo");
							pom_glava = false;
						}
						else
						{					
							Texture SlikaGlave = Resources.Load("glava-0"+brojac_glava.ToString()) as Texture;
							glava1.renderer.material.mainTexture = SlikaGlave;
							glava1.animation.Play("glava od desno");
							ParticleEmitter pe = Instantiate(partikliGlava) as ParticleEmitter;
							pe.Emit();
							glava2.animation.Play("glava na levo");
							pom_glava = true;					
						}
						// Karlica and torso slide in from the left here, while head, legs and arms
						// slide in from the right.
						if (pom_karlica)
						{					
							Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
							karlica2.renderer.material.mainTexture = SlikaKarlica;
							karlica2.animation.Play("krila od levo");
							karlica1.animation.Play("krila na desno");
							pom_karlica = false;
						}
						else
						{					
							Texture SlikaKarlica = Resources.Load("plast-0"+brojac_karlica.ToString()) as Texture;
							karlica1.renderer.material.mainTexture = SlikaKarlica;
							karlica1.animation.Play("krila od levo");
							karlica2.animation.Play("krila na desno");
							pom_karlica = true;						
						}
						if (pom_noge)
						{					
							Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
							noge2.renderer.material.mainTexture = SlikaNoge;
							noge2.animation.Play("noge od desno");
							ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
							pe.Emit();
							noge1.animation.Play("noge na levo");
							pom_noge = false;
						}
						else
						{					
							Texture SlikaNoge = Resources.Load("noge-0"+brojac_noge.ToString()) as Texture;
							noge1.renderer.material.mainTexture = SlikaNoge;
							noge1.animation.Play("noge od desno");
							ParticleEmitter pe = Instantiate(partikliNoge) as ParticleEmitter;
							pe.Emit();
							noge2.animation.Play("noge na levo");
							pom_noge = true;						
						}
						if (pom_ruke)
						{					
							Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
							ruke2.renderer.material.mainTexture = SlikaRuke;
							ruke2.animation.Play("ruke od desno");
							ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
							pe2.Emit();
							ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
							pe1.Emit();
							ruke1.animation.Play("ruke na levo");
							pom_ruke = false;
						}
						else
						{					
							Texture SlikaRuke = Resources.Load("ruke-0"+brojac_ruke.ToString()) as Texture;
							ruke1.renderer.material.mainTexture = SlikaRuke;
							ruke1.animation.Play("ruke od desno");
							ParticleEmitter pe2 = Instantiate(partikliRuka1) as ParticleEmitter;
							pe2.Emit();
						    ParticleEmitter pe1 = Instantiate(partikliRuka2) as ParticleEmitter;
						    pe1.Emit();
							ruke2.animation.Play("ruke na levo");
							pom_ruke = true;					
						}
						if (pom_torzo)
						{					
							Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
							torzo2.renderer.material.mainTexture = SlikaTorzo;
							torzo2.animation.Play("torzo od levo");
							ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
							pe.Emit();
							torzo1.animation.Play("torzo na desno");
							pom_torzo = false;
						}
						else
						{					
							Texture SlikaTorzo = Resources.Load("trup-0"+brojac_torzo.ToString()) as Texture;
							torzo1.renderer.material.mainTexture = SlikaTorzo;
							torzo1.animation.Play("torzo od levo");
							ParticleEmitter pe = Instantiate(partikliTrup) as ParticleEmitter;
							pe.Emit();
							torzo2.animation.Play("torzo na desno");
							pom_torzo = true;						
						}
				        // One unload after all five swaps covers the textures each incoming object
				        // carried before.
				        Resources.UnloadUnusedAssets();
                    }
                    else if(hit.transform == DugmeOK.transform)// USO U OPCIJE
                    {
                        // Enters the options screen. It shows the overlay, switches the flags and
                        // hides the editor button groups, so their inactive colliders stop taking
                        // raycast hits.
                        ZadnjiLok.SetActiveRecursively(true);
                        ZadnjiPoz.active=true;
                        treciMeni = true;
                        prviMeni = false;                        
                        DugmeSkloniDugmice.SetActive(false);
                        DugmeZaSve.SetActive(false);  
					}
                    else if (hit.transform == DugmeBack.transform)// BACK NA OPCIJE
                    {
                        // Stores the same persistence as Escape from the editor before loading
                        // scene 0.
                        PlayerPrefs.SetInt("zvuk", soundonoff ? 1 : 0);
                        PlayerPrefs.SetInt("izdruge", 1);
                        Application.LoadLevel(0);
                    }
                    else if (hit.transform == DugmeSkloniDugmice.transform && !treciMeni)// SKLONI DUGMICE
                    {
						// Toggles only the DugmeZaSve group and leaves the menu flags unchanged.
						Promeni();	
					}
				}
			}
		}
    }


    /// <summary>
    /// Flips DugmeZaSve's own active flag. activeSelf ignores the parents, so the toggle follows
    /// the object's local state even when a parent is inactive.
    /// </summary>
    void Promeni()
    {
        if (DugmeZaSve.activeSelf)
        {
            DugmeZaSve.SetActive(false);
        }
        else
        {
            DugmeZaSve.SetActive(true);
        }
    }

    void OnGUI()
    {
    }

	/// <summary>
	/// Captures the character full-screen to a fixed Facebook.png, overwriting any earlier file,
	/// then passes its path to the activity's facebook method. The overlay is hidden and treciMeni
	/// is cleared, so option clicks are ignored while the capture runs.
	/// </summary>
	IEnumerator Facebook()
	{

		ZadnjiLok.SetActiveRecursively(false);
		ZadnjiPoz.active=false;
		kamera.transform.position = kamerasredina;
		kamera.camera.fov=12;
		treciMeni = false;
		// Waiting for a fixed update and then the end of the frame lets the moved and zoomed
		// camera render a full frame. ReadPixels then copies that finished frame from the screen.
		yield return new WaitForFixedUpdate();
        yield return new WaitForEndOfFrame();
        int width  = Screen.width;
        int height = Screen.height;
        
		// An RGB24 texture with no mipmaps, sized to the screen, so a 1280x720 screen gives a
		// 1280x720 image.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        // Two plain yields pass two frames before Apply. The pixels copied by ReadPixels are
        // already held in tex.
        yield return null;
        yield return null;

        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();

		// The screen state and the camera are restored right after encoding, before the file write
		// and the native call.
		treciMeni = true;
		ZadnjiLok.SetActiveRecursively(true);
		ZadnjiPoz.active=true;
		kamera.camera.fov=15;
		kamera.transform.position = startnaPozicija;

        // The PNG is already in the bytes array, so the texture can be destroyed before the write.
        Destroy(tex);
		
		string ime = "Facebook";
		System.IO.File.WriteAllBytes (Application.persistentDataPath + "/Make ME a Superhero/"+ime+".png", bytes);
		imefajla = Application.persistentDataPath + "/Make ME a Superhero/"+ime+".png";
					
        // Reaches the current Android activity through UnityPlayer.currentActivity and calls its
        // method by name with the file path. AndroidJavaClass works only in an Android player.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("facebook", imefajla);
            }
        }
	}

	/// <summary>
	/// Runs the same capture as Facebook, but saves ContactPhotoN.png under the first free N and
	/// sends the path to the activity's contact method.
	/// </summary>
	IEnumerator ContactPhoto()
	{
		
		ZadnjiLok.SetActiveRecursively(false);
		ZadnjiPoz.active=false;
		treciMeni = false;
		kamera.transform.position = kamerasredina;
		kamera.camera.fov=12;
		yield return new WaitForFixedUpdate();
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		yield return null;
        yield return null;
		
        tex.Apply();
		
		byte[] bytes = tex.EncodeToPNG();
		
		treciMeni = true;
		ZadnjiLok.SetActiveRecursively(true);
		ZadnjiPoz.active=true;
		kamera.camera.fov=15;
		kamera.transform.position = startnaPozicija;
		
        Destroy(tex);
		
        // Probes upward from 1. If ContactPhoto1 and ContactPhoto2 exist, N becomes 3, and a
        // number freed in the middle is reused before higher ones.
        int red_broj = 1;
		
		string ime = "ContactPhoto";
		bool exists = true;
		while (exists)
		{
			if(System.IO.File.Exists(Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png"))
			{
				red_broj = red_broj+1;
			}
			else
			{
				exists = false;
			}
		}

		System.IO.File.WriteAllBytes (Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png", bytes);		
		imefajla = Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png";
		
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("contact", imefajla);
            }
        }
	}
	
	/// <summary>
	/// Captures at double resolution with Application.CaptureScreenshot into screenshotN.png at the
	/// root of the data path, N being the first free number from 0. It then waits for the file,
	/// restores the options screen and hands the path to the activity's wallpaper method.
	/// </summary>
	IEnumerator Wallpaper()
	{	
		int brojka = 0;
		// Numbering starts at 0 here, unlike the contact and picture files, which start at 1. If
		// screenshot0 exists, the next capture uses screenshot1.
		while(System.IO.File.Exists(Application.persistentDataPath + "/screenshot"+brojka.ToString()+".png"))
		{
			brojka = brojka+1;
		}
		// Skrin only requests the screenshot. The file is written later, so the loop below polls
		// for it.
		yield return StartCoroutine(Skrin(brojka));
		while(!System.IO.File.Exists(Application.persistentDataPath + "/screenshot"+brojka.ToString()+".png"))
		{
			Debug.Log("while");
			// Each check waits two frames before looking for the file again.
			yield return null;
			yield return null;
		}
		// Restores the overlay and the field of view. The camera position stays as it was because
		// Skrin changes only the fov.
		treciMeni = true;
		ZadnjiLok.SetActiveRecursively(true);
		ZadnjiPoz.active=true;			
		kamera.camera.fov=15;	
		
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The path passed here is built the same way as the one polled above, so the
                // activity gets the file that was just confirmed to exist.
                obj_Activity.Call("wallpaper", Application.persistentDataPath + "/screenshot"+brojka.ToString()+".png");
            }
        }
	}
	/// <summary>
	/// Hides the overlay, widens the fov to 27 after a fixed update, then requests the screenshot
	/// at the end of the frame. A superSize of 2 doubles each side, so a 1280x720 screen gives
	/// 2560x1440, and restoring the screen is left to the caller.
	/// </summary>
	IEnumerator Skrin(int broj)
	{		
		ZadnjiLok.SetActiveRecursively(false);
		ZadnjiPoz.active=false;
		yield return new WaitForFixedUpdate();		
		kamera.camera.fov=27;		
		yield return new WaitForEndOfFrame();
        Application.CaptureScreenshot("screenshot"+broj.ToString() + ".png", 2); 
    }
	
	/// <summary>
	/// Runs the same capture flow as ContactPhoto, writing PictureN.png and calling the activity's
	/// SaveToSD method with its path.
	/// </summary>
	IEnumerator SaveToSD()
	{

		ZadnjiLok.SetActiveRecursively(false);
		ZadnjiPoz.active=false;
		kamera.transform.position = kamerasredina;
		kamera.camera.fov=12;
		treciMeni = false;
		yield return new WaitForFixedUpdate();
        yield return new WaitForEndOfFrame();

        int width  = Screen.width;
        int height = Screen.height;
        
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        yield return null;
        yield return null;

        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();

		treciMeni = true;
		ZadnjiLok.SetActiveRecursively(true);
		ZadnjiPoz.active=true;
		kamera.camera.fov=15;
		kamera.transform.position = startnaPozicija;

        Destroy(tex);
		
		// Counts from 1 separately from the contact files because the name prefix differs:
		// Picture1 can exist next to ContactPhoto1.
		int red_broj = 1;
						
		string ime = "Picture";
		bool exists = true;
		while (exists)
		{
			if(System.IO.File.Exists(Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png"))
			{
				red_broj = red_broj+1;
			}
			else
			{
				exists = false;
			}
		}
		
		System.IO.File.WriteAllBytes (Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png", bytes);
		imefajla = Application.persistentDataPath + "/Make ME a Superhero/"+ime+red_broj.ToString()+".png";
		
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("SaveToSD", imefajla);
            }
        }
	}
	
	/// <summary>
	/// Calls the activity's DrugeReklame method with imefajla the first time it runs and then
	/// clears reklame. Update may start it on several clicks while brojklikova stays at 5, and
	/// those later starts do nothing.
	/// </summary>
	IEnumerator DrugeReklame()
	{
		if (reklame)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call("DrugeReklame", imefajla);
				}
			}
			reklame = false;
			yield return null;
		}
	}
	/// <summary>
	/// Calls the activity's MoreApps method with no arguments. The call runs synchronously inside
	/// StartCoroutine, before the only yield.
	/// </summary>
	IEnumerator MoreApps()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				obj_Activity.Call("MoreApps");
			}
		}
		yield return null;
	}

    /// <summary>
    /// Calls the activity's OceniIgricu method. Start triggers it directly on the third launch of
    /// each cycle, and Cekaj3Minuta triggers it after a delay on the others.
    /// </summary>
    IEnumerator Pitaj()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("OceniIgricu");
            }
        }
        yield return null;
    }

    /// <summary>
    /// WaitForSeconds uses scaled game time. If a scene reload destroys this object first, the
    /// coroutine stops and no prompt is shown for that launch.
    /// </summary>
    IEnumerator Cekaj3Minuta()
    {
        yield return new WaitForSeconds(180);
        StartCoroutine(Pitaj());
    }

}
