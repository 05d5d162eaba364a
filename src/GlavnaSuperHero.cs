/*
 * Runs a single-scene Android character builder. The figure is made of eleven parts, each shown by
 * a pair of GameObjects, and the player can step or randomize the texture on each part and step
 * through the Pozadine backgrounds. OnGUI draws one of three menus chosen by the prviMeni,
 * drugiMeni and treciMeni flags, which Update's Back-key handling also switches; at most one of
 * these flags is true at a time. Per-part brojac_ counters hold the texture number used to build
 * Resources.Load names such as "kosa 5", and pom_ flags record which copy of each pair is on
 * screen, so the other copy can take the new texture and slide in. From the third menu, coroutines
 * hide the GUI, move the camera, save the screen as a PNG under persistentDataPath/My monsters and
 * pass that path to a method on the current Android activity, which also serves the advertising
 * and store calls.
 */
using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Needs an AudioSource on its own GameObject, because the arrow and random buttons call
/// audio.PlayOneShot on this component, while the looping background sound comes from soundHolder's
/// AudioSource.
/// </summary>
public class GlavnaSuperHero : MonoBehaviour {
	/// <summary>
	/// Start of the current FPS sampling window, in unscaled real time, so time scaling does not
	/// distort the measurement; Update compares it with the clock to decide when updateInterval has
	/// passed.
	/// </summary>
	private float lastInterval;
	/// <summary>
	/// Frames counted since lastInterval; reset to zero each time a new fps value is computed.
	/// </summary>
	private int frames = 0;
	/// <summary>
	/// Most recent frames-per-second estimate, recomputed about every updateInterval seconds.
	/// </summary>
	private float fps;
	/// <summary>
	/// Length of the FPS sampling window in seconds; public so it can be tuned in the Inspector
	/// without code changes.
	/// </summary>
	public float updateInterval = 0.5f;
	//GUI Textures
	//Elements: 0-glava desno, 1-ruke desno,2-torzo desno,3-usi desno,4-usta desno, 5-rep desno, 6-krila desno, 7-noge desno, 8-oci desno, 9-kosa desno, 10-ramena desno,
	//11-karlica desno, 12-suknja desno, 13- duga, 14- mute, 15-unmute, 16-savegame, 17-loadgame, 18-more apps, 19-Facebook, 20-Wallpaper, 21-SaveToSD, 22-Contact, 23-StartOver
	//24-Cancel
	public Texture[] dugmici;
	//Skin-ovi za tekstove
	public GUISkin zaDugmice;
	/// <summary>
	/// Skin used only for the dark panel behind the second menu's controls; the buttons themselves
	/// are drawn with zaDugmice.
	/// </summary>
	public GUISkin crna;
	/// <summary>
	/// Backgrounds indexed by brojac_pozadina, starting at 0. The random button picks an index from
	/// 0 to 9, so this array needs at least ten entries for that button to index it without going
	/// out of range.
	/// </summary>
	public GameObject[] Pozadine;
	//Event Sistemi
	public GameObject soundHolder;
	/// <summary>
	/// Moved to kamerasredina with a changed field of view while a capture coroutine runs, then put
	/// back to startnaPozicija with fov 15.
	/// </summary>
	public Camera kamera;
	/// <summary>
	/// Menu state: prviMeni is the parts overview, drugiMeni the arrow editor for one part,
	/// treciMeni the share and save screen. Each transition sets one flag and clears another, so at
	/// most one is true.
	/// </summary>
	private bool prviMeni = true;
	private bool drugiMeni = false;
	private bool treciMeni = false;
	/// <summary>
	/// True while glava1 is the visible copy and glava2 is free to take the next texture. Every
	/// change loads the texture onto the free copy, animates it in, animates the visible one out
	/// and flips the flag. The other pom_ fields follow the same rule for their own pairs.
	/// </summary>
	private bool pom_glava = true;
	private bool pom_karlica = true;
	private bool pom_kosa = true;
	private bool pom_krila = true;
	private bool pom_noge = true;
	private bool pom_oci = true;
	private bool pom_rep = true;
	private bool pom_ruke = true;
	private bool pom_torzo = true;
	private bool pom_usi = true;
	private bool pom_usta = true;
	/// <summary>
	/// Index of the visible background in Pozadine, so it starts at 0, unlike the part counters,
	/// which start at 1.
	/// </summary>
	private int brojac_pozadina = 0;
	/// <summary>
	/// Part counters are 1-based texture numbers. The valid ranges, matching the wrap limits in
	/// OnGUI and the Random.Range bounds, are glava 1-9, karlica and kosa 1-22, krila 1-32, noge
	/// 1-30, oci 1-14, rep 1-20, ruke 1-33, torzo 1-30, usi 1-27 and usta 1-18.
	/// </summary>
	private int brojac_glava = 1;
	private int brojac_karlica = 1;
	private int brojac_kosa = 1;
	private int brojac_krila = 1;
	private int brojac_noge = 1;
	private int brojac_oci = 1;
	private int brojac_rep = 1;
	private int brojac_ruke = 1;
	private int brojac_torzo = 1;
	private int brojac_usi = 1;
	private int brojac_usta = 1;
	/// <summary>
	/// Selects what the second menu's arrows change. The first-menu buttons set it from 2 to 12: 2
	/// karlica, 3 kosa, 4 krila, 5 noge, 6 oci, 7 rep, 8 ruke, 9 torzo, 10 usi, 11 usta, 12
	/// background. It is set before drugiMeni turns on.
	/// </summary>
	private int br_dela = 1;
	//Dugmici i kutijice za tekst
	public GUIStyle facebookdugme;
	/// <summary>
	/// These buttons are drawn with empty text, so their whole appearance comes from the style
	/// assigned in the Inspector.
	/// </summary>
	public GUIStyle savedugme;
	public GUIStyle wallpaperdugme;
	public GUIStyle contactdugme;
	public GUIStyle canceldugme;
	public GUIStyle startoverdugme;
	public GUIStyle levodugme;
	public GUIStyle desnodugme;
	public GUIStyle okdugme;
	public GUIStyle blackBox;
	//Speljena idololika udovi
	public GameObject glava1; 	//1
	public GameObject glava2;
	public GameObject karlica1;	//2
	public GameObject karlica2;
	public GameObject kosa1;	//3
	public GameObject kosa2;
	public GameObject krila1;	//4
	public GameObject krila2;
	public GameObject noge1;	//5
	public GameObject noge2;
	public GameObject oci1;		//6
	public GameObject oci2;
	public GameObject rep1;		//7
	public GameObject rep2;
	public GameObject ruke1;	//8
	public GameObject ruke2;
	public GameObject torzo1;	//9
	public GameObject torzo2;
	public GameObject usi1;		//10
	public GameObject usi2;
	public GameObject usta1;	//11
	public GameObject usta2;
	//Media za kolekcionara
	public AudioClip clip;
	/// <summary>
	/// clip plays on every arrow press in the second menu; clipRandom plays when the random button
	/// fires.
	/// </summary>
	public AudioClip clipRandom;
	public AudioClip pozadinska;
	//Sistemske vrednosti za sluzenje
	private Vector3 sredina;
	/// <summary>
	/// Camera position captured in Start; every capture coroutine restores it after grabbing the
	/// screen.
	/// </summary>
	private Vector3 startnaPozicija;
	/// <summary>
	/// Spot off to the side, 20 units along negative x, where Start Over parks the background it
	/// takes out of view.
	/// </summary>
	private Vector3 poz_desno;
	private Vector3 poz_sredina;
	/// <summary>
	/// Camera position used only while capturing; set once in Start to (0, 0, 40).
	/// </summary>
	private Vector3 kamerasredina;
	/// <summary>
	/// Full path of the most recently written PNG. It is also passed to the advertising calls,
	/// whatever value it holds at that moment.
	/// </summary>
	private string imefajla = "";
	/// <summary>
	/// Stays true until DrugeReklame first reaches the activity, so the full-screen ad call happens
	/// at most once per run.
	/// </summary>
	private bool reklame = true;
	/// <summary>
	/// Side length, in pixels, of the square buttons, derived in Start from Screen.width / 6.1 and
	/// rounded. For example, a width of 720 gives 118.03, so 118; six such buttons from x=4 end at
	/// 4 + 6*118 = 712, inside the screen.
	/// </summary>
	private int velicina_dugmeta = 1;
	/// <summary>
	/// Mirrors AudioListener.volume: false means volume 1, true means volume 0. It also picks which
	/// icon the sound button shows.
	/// </summary>
	private bool mute = false;

	// Use this for initialization
	void Start () {
		// Opens the first FPS window at the current real time, so the first measurement in Update
		// covers only frames after Start.
		lastInterval = Time.realtimeSinceStartup;
		// Starts the frame counter for that first window at zero.
		frames = 0;

		// Pokrece se metod za prikazivanje reklama pri ulasku u igricu
		StartCoroutine(Reklame());

		// Konstantna vrednost za poziciju kamera koja snima smartfona
		kamerasredina = new Vector3(0.0f,0.0f,40.0f);

		// Konstantne vrednosti za poziciju zombija
		sredina = new Vector3(0,0.6511955f,-1.0f);
		// Keeps the same y as the figure's placement and is only read by Start Over.
		poz_desno = new Vector3(-20.00f,0.6511955f,0); 

		// Cuvanje startne pozicije kako bi se resetovala pre svakog snimanja smartfona
		startnaPozicija = kamera.transform.position;

		//Racunanje velicine dugmica u zavisnosti od rezolucije
		velicina_dugmeta = Mathf.RoundToInt(Screen.width/6.1f);
		
		// Pusta se pozadinska muzika radi ambijenta
		soundHolder.audio.Play();

		//Provera da li postoji direktorijum u koji se cuvaju fotografije, ukoliko ne postoji program ga pravi
		if(!System.IO.Directory.Exists(Application.persistentDataPath+"/My monsters"))
		{
			// File.WriteAllBytes does not create missing folders, so the capture coroutines need
			// this directory to exist before their first write.
			System.IO.Directory.CreateDirectory(Application.persistentDataPath+"/My monsters");
		}
	}
	/// <summary>
	/// Runs every frame. It refreshes the FPS estimate and handles the Android Back key, which
	/// Unity reports as KeyCode.Escape.
	/// </summary>
	private void Update()
	{
		frames++;
		float timeNow = Time.realtimeSinceStartup;
		// A new estimate is taken only after updateInterval has passed. For example, with 0.5, if
		// 31 frames are counted and 0.52 s have elapsed, fps = 31 / 0.52, about 59.6.
		if(timeNow > lastInterval + updateInterval)
		{
			fps = frames/(timeNow - lastInterval);
			// Resetting the counter and the window start together makes the next estimate cover
			// only the frames after this one.
			frames = 0;
			lastInterval = timeNow;
		}

		// Deo programa koji se pokrece klikom na dugme BACK
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Ukoliko se nalazi na glavnom meniju, iskace se pitanje da li zeli da promeni wallpaper
			if(prviMeni == true){
				// On the first menu, Back calls SmartWall on the current Unity Android activity
				// and then quits. The using blocks release the JNI references once the call
				// returns.
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
						obj_Activity.Call("SmartWall");
					}
				}
				// Quit runs right after the Java call returns, in the same frame.
				Application.Quit(); //Exit the app
			}

			// Ukoliko se nalazi na drugom delu posle pritiska na dugme BACK se vraca u glavni meni
			else if(drugiMeni == true){
				// Back from the part editor returns to the overview; the part counters keep their
				// values.
				prviMeni = true;
				drugiMeni = false;
			}

			// Ukoliko se nalazi na trecem delu posle pritiska na dugme BACK se vraca u glavni meni
			else if(treciMeni == true){
				// Back from the share screen also returns to the overview. While a capture
				// coroutine has cleared treciMeni, none of the three flags is set, so Back does
				// nothing until the capture restores it.
				prviMeni = true;
				treciMeni = false;
			}
		}
	}

	// GUI za prikazivanje dugmica
	void OnGUI () {				
		// OnGUI can run several times per frame for layout and repaint events, but GUI.Button
		// returns true only on the click event, so each handler below runs once per tap.
		GUI.skin = zaDugmice;
		// The sound and store buttons appear on the first two menus only, not on the share screen
		// or during captures.
		if(prviMeni==true || drugiMeni == true)
		{
			// Dugme za pustanje/iskljucivanje zvuka
			if(mute == false){
				// Placed flush with the right edge, 10 px from the top. For example, with width
				// 720 and size 118, its x is 602.
				if(GUI.Button(new Rect(Screen.width - velicina_dugmeta, 10,velicina_dugmeta,velicina_dugmeta),dugmici[14])){
					mute = true;
					// Setting AudioListener.volume to 0 silences everything the listener hears,
					// including soundHolder's music and the one-shot clips.
					AudioListener.volume = 0;
				}
			}
			else{
				// Shown while muted; restores full volume and switches back to the other icon.
				if(GUI.Button(new Rect(Screen.width - velicina_dugmeta, 10,velicina_dugmeta,velicina_dugmeta),dugmici[15])){
					mute = false;
					AudioListener.volume = 1;
				}
			}
			// Dugme za Prikaz novih reklama iz web shop-a
			
			if(GUI.Button(new Rect(10,10,velicina_dugmeta,velicina_dugmeta),dugmici[17]))
				StartCoroutine(MoreApps());
		}

		// Overview menu: one button per part opens the editor, plus the share, random and direct
		// glava buttons.
		if(prviMeni==true)
		{
			// Dugme za animaciju naglavu
			if(GUI.Button(new Rect(10,Screen.height/2 - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[0]))
			{
				// This glava button steps backwards straight from the overview without opening the
				// editor. It wraps from 1 to 9: with brojac_glava at 1, it sets 9 and loads "glava
				// 9".
				if(brojac_glava > 1)
				{
					// pom_glava true means glava1 is visible, so glava2 takes the new texture and
					// slides in from the right while glava1 leaves to the left.
					if(pom_glava){
						brojac_glava--;
						glava2.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
						glava2.animation.Play("glava od desno");
						glava1.animation.Play("glava na levo");
						pom_glava = false;
					}
					else{
						brojac_glava--;
						glava1.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
						glava1.animation.Play("glava od desno");
						glava2.animation.Play("glava na levo");
						pom_glava = true;
					}
				}
				else{
					if(pom_glava){
						brojac_glava = 9;
						glava2.renderer.material.mainTexture = Resources.Load("glava 9") as Texture;
						glava2.animation.Play("glava od desno");
						glava1.animation.Play("glava na levo");
						pom_glava = false;
					}
					else{
						brojac_glava = 9;
						glava1.renderer.material.mainTexture = Resources.Load("glava 9") as Texture;
						glava1.animation.Play("glava od desno");
						glava2.animation.Play("glava na levo");
						pom_glava = true;
					}
				}
				// Unloadujemo sve resurse kako ne bi zauzimali nepotreban ram
				Resources.UnloadUnusedAssets();
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(4 + velicina_dugmeta,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[1])){
				// Each part button stores which part the editor will change and then swaps the
				// menu flags. Buttons sit in two rows at Screen.height - 2*size and - 3*size, with
				// columns at x = 4 + k*size. With size 118 and height 1280, the lower row is at y
				// = 1044.
				br_dela = 2;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(4,Screen.height - 3*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[2])){
				// dugmici[2] opens the editor for kosa (br_dela 3); the button image order does
				// not follow br_dela order, so the pairing lives only in these handlers.
				br_dela = 3;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(3*velicina_dugmeta + 4 ,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[3])){
				br_dela = 4;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(2*velicina_dugmeta + 4,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[4])){
				br_dela = 5;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(3*velicina_dugmeta + 4,Screen.height - 3*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[5])){
				br_dela = 6;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(4*velicina_dugmeta + 4,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[6])){
				br_dela = 7;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(5*velicina_dugmeta + 4,Screen.height - 3*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[7])){
				br_dela = 8;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(4,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[8])){
				br_dela = 9;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(velicina_dugmeta + 4,Screen.height - 3*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[9])){
				br_dela = 10;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(4*velicina_dugmeta + 4,Screen.height - 3*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[10])){
				br_dela = 11;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za drugi meni
			if(GUI.Button(new Rect(5*velicina_dugmeta + 4,Screen.height - 2*velicina_dugmeta,velicina_dugmeta,velicina_dugmeta),dugmici[11])){
				br_dela = 12;
				drugiMeni = true;
				prviMeni = false;
			}
			//Dugme za trecu stranicu
			if(GUI.Button(new Rect(Screen.width-3*velicina_dugmeta,Screen.height - velicina_dugmeta,3*velicina_dugmeta,velicina_dugmeta),dugmici[13])){
				// Three buttons wide, in the bottom-right corner; opens the share and save screen.
				treciMeni = true;
				prviMeni = false;
			}
			//Dugme za random promenu
			if(GUI.Button(new Rect(4,Screen.height - velicina_dugmeta,3*velicina_dugmeta,velicina_dugmeta),dugmici[12])){
				// Pustanje random zvuka kao posledica random promene
				audio.PlayOneShot(clipRandom);
				// The old background index is kept because brojac_pozadina is overwritten below,
				// and the old background still has to be animated out.
				int pozadina_pom = brojac_pozadina;
				// Randomizovanje svih brojaca
				brojac_glava = Random.Range(1,10);
				brojac_karlica = Random.Range(1,23);
				brojac_kosa = Random.Range(1,23);
				brojac_krila = Random.Range(1,33);
				brojac_noge = Random.Range(1,31);
				brojac_oci = Random.Range(1,15);
				brojac_rep = Random.Range(1,21);
				brojac_ruke = Random.Range(1,34);
				brojac_torzo = Random.Range(1,31);
				brojac_usi = Random.Range(1,28);
				brojac_usta = Random.Range(1,19);
				// Background index from 0 to 9, independent of Pozadine.Length.
				brojac_pozadina = Random.Range(0,10);
				// Promena svih idola na osnovu brojaca
				if(pom_glava) {
					glava2.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
					glava2.animation.Play("glava od levo");
					glava1.animation.Play("glava na desno");
					pom_glava = false;
				}
				else {
					glava1.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
					glava1.animation.Play("glava od desno");
					glava2.animation.Play("glava na levo");
					pom_glava = true;
				}
				// Same swap for karlica: the flag decides which copy receives "karlica N", and the
				// flag flips afterwards so the next change targets the other copy.
				if(pom_karlica) {
					karlica2.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
					karlica2.animation.Play("karlica od desno");
					karlica1.animation.Play("karlica na levo");
					pom_karlica = false;
				}
				else {
					karlica1.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
					karlica1.animation.Play("karlica od levo");
					karlica2.animation.Play("karlica na desno");
					pom_karlica = true;
				}
				if(pom_kosa) {
					kosa2.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
					kosa2.animation.Play("kosa od desno");
					kosa1.animation.Play("kosa na levo");
					pom_kosa = false;
				}
				else {
					kosa1.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
					kosa1.animation.Play("kosa od levo");
					kosa2.animation.Play("kosa na desno");
					pom_kosa = true;
				}
				if(pom_krila) {
					krila2.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
					krila2.animation.Play("krila od levo");
					krila1.animation.Play("krila na desno");
					pom_krila = false;
				}
				else {
					krila1.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
					krila1.animation.Play("krila od desno");
					krila2.animation.Play("krila na levo");
					pom_krila = true;
				}
				if(pom_noge) {
					noge2.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
					noge2.animation.Play("noge od desno");
					noge1.animation.Play("noge na levo");
					pom_noge = false;
				}
				else {
					noge1.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
					noge1.animation.Play("noge od levo");
					noge2.animation.Play("noge na desno");
					pom_noge = true;
				}
				if(pom_oci) {
					oci2.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
					oci2.animation.Play("oci od levo");
					oci1.animation.Play("oci na desno");
					pom_oci = false;
				}
				else {
					oci1.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
					oci1.animation.Play("oci od desno");
					oci2.animation.Play("oci na levo");
					pom_oci = true;
				}
				// rep, like the other parts, uses the freshly rolled counter only in the load
				// name. The counter keeps that value, so a later arrow press steps from it.
				if(pom_rep) {
					rep2.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
					rep2.animation.Play("rep od desno");
					rep1.animation.Play("rep na levo");
					pom_rep = false;
				}
				else {
					rep1.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
					rep1.animation.Play("rep od levo");
					rep2.animation.Play("rep na desno");
					pom_rep = true;
				}
				if(pom_ruke) {
					ruke2.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
					ruke2.animation.Play("ruke od desno");
					ruke1.animation.Play("ruke na levo");
					pom_ruke = false;
				}
				else {
					ruke1.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
					ruke1.animation.Play("ruke od levo");
					ruke2.animation.Play("ruke na desno");
					pom_ruke = true;
				}
				if(pom_torzo) {
					torzo2.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
					torzo2.animation.Play("torzo od levo");
					torzo1.animation.Play("torzo na desno");
					pom_torzo = false;
				}
				else {
					torzo1.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
					torzo1.animation.Play("torzo od desno");
					torzo2.animation.Play("torzo na levo");
					pom_torzo = true;
				}
				if(pom_usi) {		
					usi2.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
					usi2.animation.Play("usi od desno");
					usi1.animation.Play("usi na levo");
					pom_usi = false;
				}
				else {
					usi1.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
					usi1.animation.Play("usi od levo");
					usi2.animation.Play("usi na desno");
					pom_usi = true;
				}
				// The usta swap also flips pom_usta, which the background step below reads.
				if(pom_usta) {
					usta2.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
					usta2.animation.Play("usta od desno");
					usta1.animation.Play("usta na levo");
					pom_usta = false;
				}
				else {
					usta1.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
					usta1.animation.Play("usta od levo");
					usta2.animation.Play("usta na desno");
					pom_usta = true;
				}
				// Promena pozadine
				if(pom_usta) {	
					// pom_usta has already been flipped by the usta swap above, so the background
					// slide direction changes each time usta changes. If the rolled index equals
					// pozadina_pom, both calls target the same object.
					Pozadine[pozadina_pom].animation.Play("pozadina na desno");	
					Pozadine[brojac_pozadina].animation.Play("pozadina od levo");	
				}	
				else {	
					Pozadine[pozadina_pom].animation.Play("pozadina na levo");	
					Pozadine[brojac_pozadina].animation.Play("pozadina od desno");
				}
				// Unloadovanje resursa
				Resources.UnloadUnusedAssets();
			}
		}

		// Drugi meni koji ukljucuje kontrole za izmenu vrste pojedinosti
		if(drugiMeni == true)
		{
			// Dark box behind the editor controls, starting 3.5 button heights above the bottom
			// and extending past the screen edge.
			GUI.skin = crna;
			GUI.Box(new Rect(0,Screen.height - 3.5f*velicina_dugmeta ,Screen.width,4*velicina_dugmeta),"");

			// Back to the button skin before the layout buttons are drawn.
			GUI.skin = zaDugmice;
			// Dugme za povratak u prvi meni
			GUILayout.BeginArea(new Rect(20,Screen.height - ((velicina_dugmeta+15)), Screen.width-40, velicina_dugmeta));
			// OK only swaps the menu flags; changes already made stay in place.
			if (GUILayout.Button("",okdugme)){ 
				prviMeni = true;
				drugiMeni = false;
			}

			GUILayout.EndArea();

			// Dugme za naslednji oblik idola
			GUILayout.BeginArea(new Rect(3*velicina_dugmeta + 4 + 10,Screen.height - 3*velicina_dugmeta+15, 3*velicina_dugmeta-40, 2*velicina_dugmeta-40));
			if (GUILayout.Button("",desnodugme)){ 
				// The click sound plays for every br_dela value, including the background case.
				audio.PlayOneShot(clip);
				// br_dela picks the part; each case either increments and loads the new number or,
				// at the part's maximum, wraps to 1.
				switch (br_dela) {
				case 1: 
					// glava wraps after 9: at 9 the else branch sets 1 and loads "glava 1".
					if(brojac_glava < 9)
					{
						if(pom_glava){
							brojac_glava++;
							glava2.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
							glava2.animation.Play("glava od levo");
							glava1.animation.Play("glava na desno");
							pom_glava = false;
						}
						else{
							brojac_glava++;
							glava1.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
							glava1.animation.Play("glava od levo");
							glava2.animation.Play("glava na desno");
							pom_glava = true;
						}
					}
					else{
						if(pom_glava){
							brojac_glava = 1;
							glava2.renderer.material.mainTexture = Resources.Load("glava 1") as Texture;
							glava2.animation.Play("glava od levo");
							glava1.animation.Play("glava na desno");
							pom_glava = false;
						}
						else{
							brojac_glava = 1;
							glava1.renderer.material.mainTexture = Resources.Load("glava 1") as Texture;
							glava1.animation.Play("glava od levo");
							glava2.animation.Play("glava na desno");
							pom_glava = true;
						}
					}
					Debug.Log(brojac_glava);
					break;
				case 2:
					// The counter is incremented before the name is built. For example, 5 becomes
					// 6 and "karlica 6" is loaded; at 22 the else branch wraps to 1.
					if(brojac_karlica <22)
					{
						if(pom_karlica) {
							brojac_karlica++;
							karlica2.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
							karlica2.animation.Play("karlica od levo");
							karlica1.animation.Play("karlica na desno");
							pom_karlica = false;
						}
						else {
							brojac_karlica++;
							karlica1.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
							karlica1.animation.Play("karlica od levo");
							karlica2.animation.Play("karlica na desno");
							pom_karlica = true;
						}
					}
					else{
						if(pom_karlica) {
							brojac_karlica = 1;
							karlica2.renderer.material.mainTexture = Resources.Load("karlica 1") as Texture;
							karlica2.animation.Play("karlica od levo");
							karlica1.animation.Play("karlica na desno");
							pom_karlica = false;
						}
						else {
							brojac_karlica = 1;
							karlica1.renderer.material.mainTexture = Resources.Load("karlica 1") as Texture;
							karlica1.animation.Play("karlica od levo");
							karlica2.animation.Play("karlica na desno");
							pom_karlica = true;
						}
					}	
					// The copy that just received the new texture no longer references its
					// previous one, so UnloadUnusedAssets can free it, while both copies keep
					// their current textures.
					Resources.UnloadUnusedAssets();
					break;
				case 3:
					// kosa uses the same 22 limit as karlica.
					if(brojac_kosa < 22)
					{
						if(pom_kosa) {
							brojac_kosa++;
							kosa2.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
							kosa2.animation.Play("kosa od levo");
							kosa1.animation.Play("kosa na desno");
							pom_kosa = false;
						}
						else {
							brojac_kosa++;
							kosa1.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
							kosa1.animation.Play("kosa od levo");
							kosa2.animation.Play("kosa na desno");
							pom_kosa = true;
						}
					}
					else{
						if(pom_kosa) {
							brojac_kosa = 1;
							kosa2.renderer.material.mainTexture = Resources.Load("kosa 1") as Texture;
							kosa2.animation.Play("kosa od levo");
							kosa1.animation.Play("kosa na desno");
							pom_kosa = false;
						}
						else {
							brojac_kosa = 1;
							kosa1.renderer.material.mainTexture = Resources.Load("kosa 1") as Texture;
							kosa1.animation.Play("kosa od levo");
							kosa2.animation.Play("kosa na desno");
							pom_kosa = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 4:
					// krila wraps after 32.
					if(brojac_krila < 32)
					{
						if(pom_krila) {
							brojac_krila++;
							krila2.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
							krila2.animation.Play("krila od levo");
							krila1.animation.Play("krila na desno");
							pom_krila = false;
						}
						else {
							brojac_krila++;
							krila1.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
							krila1.animation.Play("krila od levo");
							krila2.animation.Play("krila na desno");
							pom_krila = true;
						}
					}
					else{
						if(pom_krila) {
							brojac_krila = 1;
							krila2.renderer.material.mainTexture = Resources.Load("krila 1") as Texture;
							krila2.animation.Play("krila od levo");
							krila1.animation.Play("krila na desno");
							pom_krila = false;
						}
						else {
							brojac_krila = 1;
							krila1.renderer.material.mainTexture = Resources.Load("krila 1") as Texture;
							krila1.animation.Play("krila od levo");
							krila2.animation.Play("krila na desno");
							pom_krila = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 5:
					// noge wraps after 30.
					if(brojac_noge < 30)
					{
						if(pom_noge) {
							brojac_noge++;
							noge2.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
							noge2.animation.Play("noge od levo");
							noge1.animation.Play("noge na desno");
							pom_noge = false;
						}
						else {
							brojac_noge++;
							noge1.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
							noge1.animation.Play("noge od levo");
							noge2.animation.Play("noge na desno");
							pom_noge = true;
						}
					}
					else{
						if(pom_noge) {
							brojac_noge = 1;
							noge2.renderer.material.mainTexture = Resources.Load("noge 1") as Texture;
							noge2.animation.Play("noge od levo");
							noge1.animation.Play("noge na desno");
							pom_noge = false;
						}	
						else {
							brojac_noge = 1;
							noge1.renderer.material.mainTexture = Resources.Load("noge 1") as Texture;
							noge1.animation.Play("noge od levo");
							noge2.animation.Play("noge na desno");
							pom_noge = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 6:
					// oci has the smallest range after glava and wraps after 14.
					if(brojac_oci < 14)
					{
						if(pom_oci) {
							brojac_oci++;
							oci2.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
							oci2.animation.Play("oci od levo");
							oci1.animation.Play("oci na desno");
							pom_oci = false;
						}
						else {
							brojac_oci++;
							oci1.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
							oci1.animation.Play("oci od levo");
							oci2.animation.Play("oci na desno");
							pom_oci = true;
						}
					}
					else{
						if(pom_oci) {
							brojac_oci = 1;
							oci2.renderer.material.mainTexture = Resources.Load("oci 1") as Texture;
							oci2.animation.Play("oci od levo");
							oci1.animation.Play("oci na desno");
							pom_oci = false;
						}
						else {
							brojac_oci = 1;
							oci1.renderer.material.mainTexture = Resources.Load("oci 1") as Texture;
							oci1.animation.Play("oci od levo");
							oci2.animation.Play("oci na desno");
							pom_oci = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 7:
					// rep wraps after 20.
					if(brojac_rep < 20)
					{
						if(pom_rep) {
							brojac_rep++;
							rep2.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
							rep2.animation.Play("rep od levo");
							rep1.animation.Play("rep na desno");
							pom_rep = false;
						}
						else {
							brojac_rep++;
							rep1.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
							rep1.animation.Play("rep od levo");
							rep2.animation.Play("rep na desno");
							pom_rep = true;
						}
					}
					else{
						if(pom_rep) {
							brojac_rep = 1;
							rep2.renderer.material.mainTexture = Resources.Load("rep 1") as Texture;
							rep2.animation.Play("rep od levo");
							rep1.animation.Play("rep na desno");
							pom_rep = false;
						}
						else {
							brojac_rep = 1;
							rep1.renderer.material.mainTexture = Resources.Load("rep 1") as Texture;
							rep1.animation.Play("rep od levo");
							rep2.animation.Play("rep na desno");
							pom_rep = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 8:
					// ruke has the largest range and wraps after 33.
					if(brojac_ruke < 33)
					{
						if(pom_ruke) {
							brojac_ruke++;
							ruke2.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
							ruke2.animation.Play("ruke od levo");
							ruke1.animation.Play("ruke na desno");
							pom_ruke = false;
						}
						else {
							brojac_ruke++;
							ruke1.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
							ruke1.animation.Play("ruke od levo");
							ruke2.animation.Play("ruke na desno");
							pom_ruke = true;
						}
					}
					else{
						if(pom_ruke) {
							brojac_ruke = 1;
							ruke2.renderer.material.mainTexture = Resources.Load("ruke 1") as Texture;
							ruke2.animation.Play("ruke od levo");
							ruke1.animation.Play("ruke na desno");
							pom_ruke = false;
						}
						else {
							brojac_ruke = 1;
							ruke1.renderer.material.mainTexture = Resources.Load("ruke 1") as Texture;
							ruke1.animation.Play("ruke od levo");
							ruke2.animation.Play("ruke na desno");
							pom_ruke = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 9:
					// torzo wraps after 30.
					if(brojac_torzo < 30)
					{
						if(pom_torzo) {
							brojac_torzo++;
							torzo2.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
							torzo2.animation.Play("torzo od levo");
							torzo1.animation.Play("torzo na desno");
							pom_torzo = false;
						}
						else {
							brojac_torzo++;
							torzo1.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
							torzo1.animation.Play("torzo od levo");
							torzo2.animation.Play("torzo na desno");
							pom_torzo = true;
						}
					}
					else{
						if(pom_torzo) {
							brojac_torzo = 1;
							torzo2.renderer.material.mainTexture = Resources.Load("torzo 1") as Texture;
							torzo2.animation.Play("torzo od levo");
							torzo1.animation.Play("torzo na desno");
							pom_torzo = false;
						}	
						else{
							brojac_torzo = 1;	
							torzo1.renderer.material.mainTexture = Resources.Load("torzo 1") as Texture;	
							torzo1.animation.Play("torzo od levo");	
							torzo2.animation.Play("torzo na desno");
							pom_torzo = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 10:
					// usi wraps after 27.
					if(brojac_usi < 27)
					{
						if(pom_usi) {
							brojac_usi++;
							usi2.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
							usi2.animation.Play("usi od levo");
							usi1.animation.Play("usi na desno");
							pom_usi = false;
						}
						else {
							brojac_usi++;
							usi1.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
							usi1.animation.Play("usi od levo");
							usi2.animation.Play("usi na desno");
							pom_usi = true;
						}
					}
					else{
						if(pom_usi) {
							brojac_usi = 1;
							usi2.renderer.material.mainTexture = Resources.Load("usi 1") as Texture;
							usi2.animation.Play("usi od levo");
							usi1.animation.Play("usi na desno");
							pom_usi = false;
						}
						else {
							brojac_usi = 1;
							usi1.renderer.material.mainTexture = Resources.Load("usi 1") as Texture;
							usi1.animation.Play("usi od levo");
							usi2.animation.Play("usi na desno");
							pom_usi = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 11:
					// usta wraps after 18; this also flips pom_usta, which the random button's
					// background direction reads.
					if(brojac_usta < 18)
					{
						if(pom_usta) {
							brojac_usta++;
							usta2.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
							usta2.animation.Play("usta od levo");
							usta1.animation.Play("usta na desno");
							pom_usta = false;
						}
						else {
							brojac_usta++;
							usta1.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
							usta1.animation.Play("usta od levo");
							usta2.animation.Play("usta na desno");
							pom_usta = true;
						}
					}
					else{
						if(pom_usta) {
							brojac_usta = 1;
							usta2.renderer.material.mainTexture = Resources.Load("usta 1") as Texture;
							usta2.animation.Play("usta od levo");
							usta1.animation.Play("usta na desno");
							pom_usta = false;
						}
						else {
							brojac_usta = 1;
							usta1.renderer.material.mainTexture = Resources.Load("usta 1") as Texture;
							usta1.animation.Play("usta od levo");
							usta2.animation.Play("usta na desno");
							pom_usta = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 12:
					// Backgrounds use the array length instead of a fixed limit. With 10 entries,
					// index 9 slides out and index 0 slides in, so the counter becomes 0;
					// otherwise the next index slides in.
					if(brojac_pozadina < Pozadine.Length - 1)
					{
						Pozadine[brojac_pozadina].animation.Play("pozadina na desno");	
						Pozadine[brojac_pozadina + 1].animation.Play("pozadina od levo");
						brojac_pozadina++;
					}
					else{
						Pozadine[brojac_pozadina].animation.Play("pozadina na desno");	
						Pozadine[0].animation.Play("pozadina od levo");
						brojac_pozadina = 0;
					}
					// No texture is loaded for backgrounds, so this case does not unload assets.
					break;
				}
			}
			GUILayout.EndArea();

			// Dugme za prejasnji oblik idola
			GUILayout.BeginArea(new Rect(34,Screen.height - 3*velicina_dugmeta+15, 3*velicina_dugmeta-40, 2*velicina_dugmeta-40));
			if (GUILayout.Button("",levodugme)){ 
				// Mirror of the right arrow: it decrements and wraps from 1 to the part's maximum,
				// with the animations running in the opposite direction.
				audio.PlayOneShot(clip);
				switch (br_dela) {
				case 1: 
					// At 1, glava wraps to 9 and loads "glava 9"; otherwise it loads the
					// decremented number.
					if(brojac_glava>1)
					{
						if(pom_glava){
							brojac_glava--;
							glava2.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
							glava2.animation.Play("glava od desno");
							glava1.animation.Play("glava na levo");
							pom_glava = false;
						}
						else{
							brojac_glava--;
							glava1.renderer.material.mainTexture = Resources.Load("glava "+ brojac_glava.ToString()) as Texture;
							glava1.animation.Play("glava od desno");
							glava2.animation.Play("glava na levo");
							pom_glava = true;
						}
					}
					else{
						if(pom_glava){
							brojac_glava = 9;
							glava2.renderer.material.mainTexture = Resources.Load("glava 9") as Texture;
							glava2.animation.Play("glava od desno");
							glava1.animation.Play("glava na levo");
							pom_glava = false;
						}
						else{
							brojac_glava = 9;
							glava1.renderer.material.mainTexture = Resources.Load("glava 9") as Texture;
							glava1.animation.Play("glava od desno");
							glava2.animation.Play("glava na levo");
							pom_glava = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 2:
					// At 1, karlica wraps to 22.
					if(brojac_karlica >1)
					{
						if(pom_karlica){
							brojac_karlica--;
							karlica2.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
							karlica2.animation.Play("karlica od desno");
							karlica1.animation.Play("karlica na levo");
							pom_karlica = false;
						}
						else{
							brojac_karlica--;
							karlica1.renderer.material.mainTexture = Resources.Load("karlica "+ brojac_karlica.ToString()) as Texture;
							karlica1.animation.Play("karlica od desno");
							karlica2.animation.Play("karlica na levo");
							pom_karlica = true;
						}
					}
					else{
						if(pom_karlica){
							brojac_karlica = 22;
							karlica2.renderer.material.mainTexture = Resources.Load("karlica 22") as Texture;
							karlica2.animation.Play("karlica od desno");
							karlica1.animation.Play("karlica na levo");
							pom_karlica = false;
						}
						else{
							brojac_karlica = 22;
							karlica1.renderer.material.mainTexture = Resources.Load("karlica 22") as Texture;
							karlica1.animation.Play("karlica od desno");
							karlica2.animation.Play("karlica na levo");
							pom_karlica = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 3:
					// At 1, kosa wraps to 22.
					if(brojac_kosa> 1)
					{
						if(pom_kosa){
							brojac_kosa--;
							kosa2.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
							kosa2.animation.Play("kosa od desno");
							kosa1.animation.Play("kosa na levo");
							pom_kosa = false;
						}
						else{
							brojac_kosa--;
							kosa1.renderer.material.mainTexture = Resources.Load("kosa "+ brojac_kosa.ToString()) as Texture;
							kosa1.animation.Play("kosa od desno");
							kosa2.animation.Play("kosa na levo");
							pom_kosa = true;
						}
					}
					else{
						if(pom_kosa){
							brojac_kosa = 22;
							kosa2.renderer.material.mainTexture = Resources.Load("kosa 22") as Texture;
							kosa2.animation.Play("kosa od desno");
							kosa1.animation.Play("kosa na levo");
							pom_kosa = false;
						}
						else{
							brojac_kosa = 22;
							kosa1.renderer.material.mainTexture = Resources.Load("kosa 22") as Texture;
							kosa1.animation.Play("kosa od desno");
							kosa2.animation.Play("kosa na levo");
							pom_kosa = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 4:
					// At 1, krila wraps to 32.
					if(brojac_krila >1)
					{
						if(pom_krila){
							brojac_krila--;
							krila2.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
							krila2.animation.Play("krila od desno");
							krila1.animation.Play("krila na levo");
							pom_krila = false;
						}
						else{
							brojac_krila--;
							krila1.renderer.material.mainTexture = Resources.Load("krila "+ brojac_krila.ToString()) as Texture;
							krila1.animation.Play("krila od desno");
							krila2.animation.Play("krila na levo");
							pom_krila = true;
						}
					}
					else{
						if(pom_krila){
							brojac_krila = 32;
							krila2.renderer.material.mainTexture = Resources.Load("krila 32") as Texture;
							krila2.animation.Play("krila od desno");
							krila1.animation.Play("krila na levo");
							pom_krila = false;
						}
						else{
							brojac_krila = 32;
							krila1.renderer.material.mainTexture = Resources.Load("krila 32") as Texture;
							krila1.animation.Play("krila od desno");
							krila2.animation.Play("krila na levo");
							pom_krila = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 5:
					// At 1, noge wraps to 30.
					if(brojac_noge >1)
					{
						if(pom_noge){
							brojac_noge--;
							noge2.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
							noge2.animation.Play("noge od desno");
							noge1.animation.Play("noge na levo");
							pom_noge = false;
						}
						else{
							brojac_noge--;
							noge1.renderer.material.mainTexture = Resources.Load("noge "+ brojac_noge.ToString()) as Texture;
							noge1.animation.Play("noge od desno");
							noge2.animation.Play("noge na levo");
							pom_noge = true;
						}
					}
					else{
						if(pom_noge){
							brojac_noge = 30;
							noge2.renderer.material.mainTexture = Resources.Load("noge 30") as Texture;
							noge2.animation.Play("noge od desno");
							noge1.animation.Play("noge na levo");
							pom_noge = false;
						}
						else{
							brojac_noge = 30;
							noge1.renderer.material.mainTexture = Resources.Load("noge 30") as Texture;
							noge1.animation.Play("noge od desno");
							noge2.animation.Play("noge na levo");
							pom_noge = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 6:
					// At 1, oci wraps to 14.
					if(brojac_oci >1)
					{
						if(pom_oci){
							brojac_oci--;
							oci2.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
							oci2.animation.Play("oci od desno");
							oci1.animation.Play("oci na levo");
							pom_oci = false;
						}
						else{
							brojac_oci--;
							oci1.renderer.material.mainTexture = Resources.Load("oci "+ brojac_oci.ToString()) as Texture;
							oci1.animation.Play("oci od desno");
							oci2.animation.Play("oci na levo");
							pom_oci = true;
						}
					}
					else{
						if(pom_oci){
							brojac_oci = 14;
							oci2.renderer.material.mainTexture = Resources.Load("oci 14") as Texture;
							oci2.animation.Play("oci od desno");
							oci1.animation.Play("oci na levo");
							pom_oci = false;
						}
						else{
							brojac_oci = 14;
							oci1.renderer.material.mainTexture = Resources.Load("oci 14") as Texture;
							oci1.animation.Play("oci od desno");
							oci2.animation.Play("oci na levo");
							pom_oci = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 7:
					// At 1, rep wraps to 20.
					if(brojac_rep > 1)
					{
						if(pom_rep){
							brojac_rep--;
							rep2.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
							rep2.animation.Play("rep od desno");
							rep1.animation.Play("rep na levo");
							pom_rep = false;
						}
						else{
							brojac_rep--;
							rep1.renderer.material.mainTexture = Resources.Load("rep "+ brojac_rep.ToString()) as Texture;
							rep1.animation.Play("rep od desno");
							rep2.animation.Play("rep na levo");
							pom_rep = true;
						}
					}
					else{
						if(pom_rep){
							brojac_rep = 20;
							rep2.renderer.material.mainTexture = Resources.Load("rep 20") as Texture;
							rep2.animation.Play("rep od desno");
							rep1.animation.Play("rep na levo");
							pom_rep = false;
						}
						else{
							brojac_rep = 20;
							rep1.renderer.material.mainTexture = Resources.Load("rep 20") as Texture;
							rep1.animation.Play("rep od desno");
							rep2.animation.Play("rep na levo");
							pom_rep = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 8:
					// At 1, ruke wraps to 33.
					if(brojac_ruke > 1)
					{
						if(pom_ruke){
							brojac_ruke--;
							ruke2.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
							ruke2.animation.Play("ruke od desno");
							ruke1.animation.Play("ruke na levo");
							pom_ruke = false;
						}
						else{
							brojac_ruke--;
							ruke1.renderer.material.mainTexture = Resources.Load("ruke "+ brojac_ruke.ToString()) as Texture;
							ruke1.animation.Play("ruke od desno");
							ruke2.animation.Play("ruke na levo");
							pom_ruke = true;
						}
					}
					else{
						if(pom_ruke){
							brojac_ruke = 33;
							ruke2.renderer.material.mainTexture = Resources.Load("ruke 33") as Texture;
							ruke2.animation.Play("ruke od desno");
							ruke1.animation.Play("ruke na levo");
							pom_ruke = false;
						}
						else{
							brojac_ruke = 33;
							ruke1.renderer.material.mainTexture = Resources.Load("ruke 33") as Texture;
							ruke1.animation.Play("ruke od desno");
							ruke2.animation.Play("ruke na levo");
							pom_ruke = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 9:
					// At 1, torzo wraps to 30.
					if(brojac_torzo > 1)
					{
						if(pom_torzo){
							brojac_torzo--;
							torzo2.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
							torzo2.animation.Play("torzo od desno");
							torzo1.animation.Play("torzo na levo");
							pom_torzo = false;
						}
						else{
							brojac_torzo--;
							torzo1.renderer.material.mainTexture = Resources.Load("torzo "+ brojac_torzo.ToString()) as Texture;
							torzo1.animation.Play("torzo od desno");
							torzo2.animation.Play("torzo na levo");
							pom_torzo = true;
						}
					}
					else{
						if(pom_torzo){
							brojac_torzo = 30;
							torzo2.renderer.material.mainTexture = Resources.Load("torzo 30") as Texture;
							torzo2.animation.Play("torzo od desno");
							torzo1.animation.Play("torzo na levo");
							pom_torzo = false;
						}
						else{
							brojac_torzo = 30;
							torzo1.renderer.material.mainTexture = Resources.Load("torzo 30") as Texture;
							torzo1.animation.Play("torzo od desno");
							torzo2.animation.Play("torzo na levo");
							pom_torzo = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 10:
					// At 1, usi wraps to 27.
					if(brojac_usi > 1)
					{
						if(pom_usi){
							brojac_usi--;
							usi2.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
							usi2.animation.Play("usi od desno");
							usi1.animation.Play("usi na levo");
							pom_usi = false;
						}
						else{
							brojac_usi--;
							usi1.renderer.material.mainTexture = Resources.Load("usi "+ brojac_usi.ToString()) as Texture;
							usi1.animation.Play("usi od desno");
							usi2.animation.Play("usi na levo");
							pom_usi = true;
						}
					}
					else{
						if(pom_usi){
							brojac_usi = 27;
							usi2.renderer.material.mainTexture = Resources.Load("usi 27") as Texture;
							usi2.animation.Play("usi od desno");
							usi1.animation.Play("usi na levo");
							pom_usi = false;
						}
						else{
							brojac_usi = 27;
							usi1.renderer.material.mainTexture = Resources.Load("usi 27") as Texture;
							usi1.animation.Play("usi od desno");
							usi2.animation.Play("usi na levo");
							pom_usi = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 11:
					// At 1, usta wraps to 18.
					if(brojac_usta > 1)
					{
						if(pom_usta){
							brojac_usta--;
							usta2.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
							usta2.animation.Play("usta od desno");
							usta1.animation.Play("usta na levo");
							pom_usta = false;
						}
						else{
							brojac_usta--;
							usta1.renderer.material.mainTexture = Resources.Load("usta "+ brojac_usta.ToString()) as Texture;
							usta1.animation.Play("usta od desno");
							usta2.animation.Play("usta na levo");
							pom_usta = true;
						}
					}
					else{
						if(pom_usta){
							brojac_usta = 18;
							usta2.renderer.material.mainTexture = Resources.Load("usta 18") as Texture;
							usta2.animation.Play("usta od desno");
							usta1.animation.Play("usta na levo");
							pom_usta = false;
						}
						else{
							brojac_usta = 18;
							usta1.renderer.material.mainTexture = Resources.Load("usta 18") as Texture;
							usta1.animation.Play("usta od desno");
							usta2.animation.Play("usta na levo");
							pom_usta = true;
						}
					}
					Resources.UnloadUnusedAssets();
					break;
				case 12:
					// At index 0 the last background slides in from the right and the counter
					// jumps to Pozadine.Length - 1; otherwise it steps down by one.
					if(brojac_pozadina == 0)
					{
						Pozadine[brojac_pozadina].animation.Play("pozadina na levo");	
						Pozadine[Pozadine.Length - 1].animation.Play("pozadina od desno");
						brojac_pozadina = Pozadine.Length - 1;
					}	
					else{
						Pozadine[brojac_pozadina].animation.Play("pozadina na levo");	
						Pozadine[brojac_pozadina - 1].animation.Play("pozadina od desno");	
						brojac_pozadina--;
					}
					break;
				}
			}
			GUILayout.EndArea();
		}

		if(treciMeni == true)
		{
			// The default skin draws a full-screen box first, and then the blackBox style is laid
			// over it to cover the scene behind the share buttons.
			GUI.skin = null;
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.Box ("", blackBox);
			GUILayout.EndArea();
			
			GUI.skin = zaDugmice;
			// Dugme za Facebook
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2 - 3*velicina_dugmeta-30, Screen.width - Screen.width*2/15, velicina_dugmeta));
			if (GUILayout.Button("",facebookdugme)){
				// The capture and the ad call start in the same frame. The capture waits for the
				// end of the frame, while DrugeReklame reaches the activity before its first
				// yield.
				StartCoroutine(Facebook());
				StartCoroutine(DrugeReklame());
			}
			GUILayout.EndArea();
			// Dugme za Wallpaper
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2-velicina_dugmeta-10, Screen.width - Screen.width*2/15, velicina_dugmeta));
			if (GUILayout.Button("",wallpaperdugme)){
				// Wallpaper uses a wider field of view than the other captures.
				StartCoroutine(Wallpaper());
				StartCoroutine(DrugeReklame());
			}
			GUILayout.EndArea();
			// Dugme za Kontakt fotografiju
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2, Screen.width - Screen.width*2/15, velicina_dugmeta));
			if (GUILayout.Button("",contactdugme)){
				// The contact capture saves under its own fixed name and calls a different
				// activity method; otherwise it follows the same steps.
				StartCoroutine(ContactPhoto());
				StartCoroutine(DrugeReklame());
			}
			GUILayout.EndArea();
			// Dugme za cuvanje u SD karticu
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2-velicina_dugmeta*2-20, Screen.width - Screen.width*2/15, velicina_dugmeta));
			if (GUILayout.Button("",savedugme)){
				// The save capture picks a new numbered file name each time instead of
				// overwriting.
				StartCoroutine(SaveToSD());
				StartCoroutine(DrugeReklame());
			}
			GUILayout.EndArea();
			// Start Over
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2+velicina_dugmeta+10, Screen.width - Screen.width*2/15, velicina_dugmeta));
			if (GUILayout.Button("",startoverdugme)){
				// Za sve idole u scenu se podrazumevano vrednosti prvog oblika	
				Texture pom_texture;
				// Variant 1 of each part is assigned to both copies of the pair, so the part shows
				// variant 1 whichever copy its pom_ flag marks as visible; the flags themselves
				// are left as they are.
				pom_texture = Resources.Load("glava 1") as Texture;
				glava1.renderer.material.mainTexture = pom_texture;
				glava2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("ruke 1") as Texture;
				ruke1.renderer.material.mainTexture = pom_texture;
				ruke2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("torzo 1") as Texture;
				torzo1.renderer.material.mainTexture = pom_texture;
				torzo2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("usi 1") as Texture;
				usi1.renderer.material.mainTexture = pom_texture;
				usi2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("usta 1") as Texture;
				usta1.renderer.material.mainTexture = pom_texture;
				usta2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("rep 1") as Texture;
				rep1.renderer.material.mainTexture = pom_texture;
				rep2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("krila 1") as Texture;
				krila1.renderer.material.mainTexture = pom_texture;
				krila2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("noge 1") as Texture;	
				noge1.renderer.material.mainTexture = pom_texture;	
				noge2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("oci 1") as Texture;
				oci1.renderer.material.mainTexture = pom_texture;
				oci2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("kosa 1") as Texture;				
				kosa1.renderer.material.mainTexture = pom_texture;
				kosa2.renderer.material.mainTexture = pom_texture;
				pom_texture = Resources.Load("karlica 1") as Texture;
				karlica1.renderer.material.mainTexture = pom_texture;
				karlica2.renderer.material.mainTexture = pom_texture;
				// After the reassignment, the textures previously used by any copy are
				// unreferenced and can be freed.
				Resources.UnloadUnusedAssets();
				
				// Postavljanje prve pozadine u prikaz
				if(brojac_pozadina!=0)
				{
					// Positions are swapped directly, without animation: background 0 takes the
					// place of the one on screen, and that one moves to poz_desno. Nothing moves
					// when background 0 is already shown.
					Pozadine[0].transform.position = Pozadine[brojac_pozadina].transform.position;
					Pozadine[brojac_pozadina].transform.position = poz_desno;
					brojac_pozadina = 0;
				}
				
				// Svi brojaci svih idola stavljaju u pocetnu vrednost
				brojac_glava = 1;
				// Counters return to 1 to match the textures just assigned, so the next arrow
				// press steps from variant 1.
				brojac_karlica = 1;
				brojac_kosa = 1;
				brojac_krila = 1;
				brojac_noge = 1;
				brojac_oci = 1;
				brojac_rep = 1;
				brojac_ruke = 1;
				brojac_torzo = 1;
				brojac_usi = 1;
				brojac_usta = 1;
				
				// Prelazak na prvi meni
				prviMeni = true;
				// Start Over ends on the overview menu, like Cancel.
				treciMeni = false;
			}
			GUILayout.EndArea();
			// Dugme za Cancel
			GUILayout.BeginArea(new Rect(Screen.width/15, Screen.height/2+2*velicina_dugmeta+40, Screen.width - Screen.width*2/15, velicina_dugmeta));
			// Cancel only leaves the share screen; nothing in the figure changes.
			if (GUILayout.Button("",canceldugme)){
				prviMeni = true;
				treciMeni = false;
			}
			GUILayout.EndArea();
		}

		// Leaves GUI.skin at the default once this pass is done.
		GUI.skin = null;
	}

	/// <summary>
	/// Capture for sharing. It hides all menus, frames the figure, reads the screen into a PNG,
	/// restores the view, writes Facebook.png and passes its path to the activity's "facebook"
	/// method.
	/// </summary>
	IEnumerator Facebook()
	{
		// The camera moves first so that the frame rendered before the read already shows the
		// capture framing.
		kamera.transform.position = kamerasredina; // Postavljanje kamere na poziciju zombija na prvom meniju
		// fov 12 is narrower than the normal 15, which zooms in on the figure.
		kamera.camera.fov = 12.0f; // Setovanje fova kako bi nestalo bele boje sa strane	
		// With prviMeni and drugiMeni already false, clearing treciMeni leaves OnGUI drawing
		// nothing, so the captured frame holds only the scene.
		treciMeni = false;	

		// This waits for a physics step, then for the end of a rendered frame, where ReadPixels
		// can read the finished image.
		yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();

		int width = Screen.width;	
		int height = Screen.height;	
			
		// The texture is screen-sized, RGB without alpha and without mipmaps, so the PNG has no
		// transparency.
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24,false);	
		// Copies the whole screen from the active render target into the texture, starting at its
		// origin.
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);

		// Pozivanje yield-a dva puta zarad rascisceng ekrana od papira, ukoliko se desava situacija da se ne vide pojedini idolci
		yield return null;
		// Two more frames pass with the GUI hidden and the camera still moved before anything is
		// restored.
		yield return null;

		// Apply commits the read pixels to the texture before encoding.
		tex.Apply();	
		byte[] bytes = tex.EncodeToPNG();

		// The share screen, field of view and camera position come back only after the image bytes
		// exist.
		treciMeni = true;
		kamera.camera.fov = 15.0f; // Vracanje default fova	
		kamera.transform.position = startnaPozicija; // Vracanje kamere na podrazumevanu poziciju
		// The texture is no longer needed once the PNG bytes are in the array, so it is destroyed
		// here.
		Destroy(tex); // Brisanje iz buffera	

		// Cuvanje fotografije sa imenom Facebook	
		string ime = "Facebook";
		// A fixed name means each Facebook capture overwrites the previous one.
		File.WriteAllBytes(Application.persistentDataPath+"/My monsters/"+ime+".png", bytes);

		// Pozivanje metoda iz pokretanja share intent-a
		imefajla = Application.persistentDataPath+"/My monsters/"+ime+".png";
		// The same full path is kept in imefajla and passed to the activity's "facebook" method
		// through the Unity Android bridge.
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				obj_Activity.Call("facebook",imefajla);
			}
		}
	}

	/// <summary>
	/// Same capture sequence as Facebook, saved as ContactPhoto.png and passed to the activity's
	/// "setcontact" method. Here the menu is hidden before the camera moves.
	/// </summary>
	IEnumerator ContactPhoto()
	{
		treciMeni = false;
		kamera.transform.position = kamerasredina; // Postavljanje kamere na poziciju zombija na prvom meniju
		kamera.camera.fov = 12.0f; // Setovanje fova kako bi nestalo bele boje sa strane

		yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24,false);
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);

		// Pozivanje yield-a dva puta zarad rascisceng ekrana od papira, ukoliko se desava situacija da se ne vide pojedini idolci
		yield return null;
		yield return null;

		tex.Apply();
		
		byte[] bytes = tex.EncodeToPNG();

		treciMeni = true;
		kamera.camera.fov = 15.0f; // Vracanje default fova
		kamera.transform.position = startnaPozicija; // Vracanje kamere na podrazumevanu poziciju
		Destroy(tex); // Brisanje iz buffera
																				
		// A fixed name, so each contact capture replaces the last one.
		string ime = "ContactPhoto";
		File.WriteAllBytes(Application.persistentDataPath+"/My monsters/"+ime+".png", bytes);

		// Pozivanje metoda iz pokretanja share intent-a
		imefajla = Application.persistentDataPath+"/My monsters/"+ime+".png";
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				// The same path goes both to imefajla and to the Java call.
				obj_Activity.Call("setcontact",imefajla);
			}
		}
	}

	/// <summary>
	/// Wallpaper capture: the same hide, wait, read and restore steps, saved as Wallpaper.png and
	/// passed to the activity's "wallpaper" method.
	/// </summary>
	IEnumerator Wallpaper()
	{
		// fov 25 is wider than the other captures' 12 and the default 15, so more of the scene
		// fits into the image.
		kamera.camera.fov = 25.0f; // Zbog specificnog izgleda smartfona koristi se veci FOV
		kamera.transform.position = kamerasredina; // Postavljanje kamere na poziciju zombija na prvom meniju
		treciMeni = false;
		
		yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24,false);
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);

		// Pozivanje yield-a dva puta zarad rascisceng ekrana od papira, ukoliko se desava situacija da se ne vide pojedini idolci
		yield return null;
		yield return null;
		
		// In this coroutine the share screen returns before encoding, still inside the same frame,
		// so it cannot appear in the pixels already read.
		treciMeni = true;	
		byte[] bytes = tex.EncodeToPNG();

		kamera.camera.fov = 15.0f; // Vracanje default fova
		kamera.transform.position = startnaPozicija; // Vracanje kamere na podrazumevanu poziciju
		Destroy(tex); // Brisanje iz buffera																				
		string ime = "Wallpaper";
		// Overwrites the previous Wallpaper.png.
		File.WriteAllBytes(Application.persistentDataPath+"/My monsters/"+ime+".png", bytes);
	
		// Pozivanje metoda iz pokretanja share intent-a
		imefajla = Application.persistentDataPath+"/My monsters/"+ime+".png";
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				obj_Activity.Call("wallpaper",imefajla);
			}
		}
	}
	
	/// <summary>
	/// Capture saved with the next free numbered name, Picture1.png, Picture2.png and so on, and
	/// passed to the activity's "SaveToSD" method.
	/// </summary>
	IEnumerator SaveToSD()
	{
		// Same framing as the Facebook and contact captures.
		kamera.transform.position = kamerasredina; // Postavljanje kamere na poziciju zombija na prvom meniju
		kamera.camera.fov = 12.0f; // Setovanje fova kako bi nestalo bele boje sa strane	
		treciMeni = false;

		yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24,false);
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);

		// Pozivanje yield-a dva puta zarad rascisceng ekrana od papira, ukoliko se desava situacija da se ne vide pojedini idolci
		yield return null;
		yield return null;

		tex.Apply();
		
		byte[] bytes = tex.EncodeToPNG();

		treciMeni = true;
		kamera.camera.fov = 15.0f; // Vracanje default fova
		kamera.transform.position = startnaPozicija; // Vracanje kamere na podrazumevanu poziciju
		Destroy(tex); // Brisanje iz buffera																				
		// Numbering starts at 1 and only moves up.
		int red_broj = 1;
		string ime = "Picture";
		bool exists = true;
		// Provarava se da li slika vec postoji, ukoliko ne postoji, cuva se, ukoliko postoji cuva se pod novim imenom
		while(exists)
		{
			// Probes names in order until one is missing. For example, if Picture1.png and
			// Picture2.png exist, the loop stops at 3 and Picture3.png is written.
			if(File.Exists(Application.persistentDataPath+"/My monsters/"+ime + red_broj.ToString() +".png"))
				red_broj++;
			else
				exists = false;
		}
		// The chosen name did not exist at the moment of the check, so earlier saves are kept.
		File.WriteAllBytes(Application.persistentDataPath+"/My monsters/"+ime + red_broj.ToString() +".png", bytes);

		// Pozivanje metoda iz pokretanja share intent-a
		imefajla = Application.persistentDataPath+"/My monsters/"+ime + red_broj.ToString() +".png";
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				// The Java side receives the full path inside the app's persistent data folder.
				obj_Activity.Call("SaveToSD",imefajla);
			}
		}

	}
	
	/// <summary>
	/// Started once from Start; it makes a single call to the activity's "Reklame" method with the
	/// current imefajla.
	/// </summary>
	IEnumerator Reklame()
	{
		// Prikazivanje malog banera sa donje strane
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				obj_Activity.Call("Reklame",imefajla);
			}
		}
		// Only this yield makes the method a coroutine; the Java call has already finished by
		// then.
		yield return null;
	}
	
	/// <summary>
	/// Runs alongside every capture button, but the activity's "DrugeReklame" method is called only
	/// while reklame is true.
	/// </summary>
	IEnumerator DrugeReklame()
	{
		// Prikazivanje full screen reklame, samo pri prvom pritisku na dugme za deljenje, kontakt, wallpaper ili cuvanje
		if(reklame)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("DrugeReklame",imefajla);
				}
			}
			// Clearing the flag turns every later call of this coroutine into a no-op for the rest
			// of the run.
			reklame = false;
			yield return null;
		}
	}
	/// <summary>
	/// Started by the store button on the first two menus; calls the activity's "MoreApps" method
	/// with no arguments each time it is pressed.
	/// </summary>
	IEnumerator MoreApps()
	{
		// Prikazivanje banera koji vode na web shop aplikaciju
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
				obj_Activity.Call("MoreApps");
			}
		}
		// Yields once after the call so the method can run as a coroutine.
		yield return null;
	}
}
