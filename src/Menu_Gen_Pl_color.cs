/*
 * Runs a color-themed menu scene. Awake fits the camera to a centered portrait strip and applies
 * the saved graphics level. Start shows the saved score and toggle labels and hooks each button to
 * a handler. Handlers switch which of three panels is visible, flip a PlayerPrefs flag, or store a
 * choice and load another scene once the click sound ends. Each fixed step drifts the skybox, fog,
 * particle and sphere colors between random hues while the rigidbody moves forward, and LateUpdate
 * keeps the menu music in line with the saved flag and refits the camera when the screen size
 * changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu_Gen_Pl_color : MonoBehaviour {

	public GameObject SphereFX;

	public Text maxScore;

	public GameObject mainMenu;
	public GameObject otherMenu;
	public GameObject soundSetings;

	public Button startGameX;
	public Button otherX;
	public Button blueGlass;
	public Button bandW;
	public Button randColor;

	public Button gammplay3D;
	public Button gammplay25D;

	public Button soundOnOff;
	public Button musicOnOff;

	public Button soundSetingsButon;
	public Button backX;
	public Button backXSound;

	public Button graphics;

	public Text soundText;
	public Text musicText;
	public Text graphText;



	public GameObject PlayerCam;
	public GameObject AudioEffeCts; 

	public Material matParticle;

	public Material matGz;
	public Material matGzLow;

	public Texture2D cursorTexture;

	public AudioClip music;

	/// <summary>
	/// While false, FixedUpdate moves the rigidbody forward and spins SphereFX.
	/// </summary>
	private bool deadBl = false;

	private Rigidbody rbSprehe;
	private Color genCamColr;

	/// <summary>
	/// Music source on this object; LateUpdate starts it, stops it and fades it in.
	/// </summary>
	private AudioSource audioMenu ;
	/// <summary>
	/// Click-sound source on AudioEffeCts, reused by every button handler.
	/// </summary>
	private AudioSource audioFXcok ;
	/// <summary>
	/// Runtime copy of matGz or matGzLow chosen in Awake, so the per-step tint lands on the copy
	/// and not on those material assets.
	/// </summary>
	private Material matGzA ;
	/// <summary>
	/// Last seen width times height; starting at 0 forces a camera refit on the first LateUpdate.
	/// </summary>
	private float resolution = 0;

	private Color ranCol;


	/// <summary>
	/// The two hues the background blends between, with lerp running from 0 to 1 across each blend.
	/// </summary>
	private Color colorStart;
    private Color colorEnd;
    private float lerp = 0;

	/// <summary>
	/// Volume given to the click sound in every handler that plays it.
	/// </summary>
	private float audioFXcokVL = 0.2f;




	void Awake () {

		// Width is height divided by 1.6 and centered horizontally; for 1920x1080, newWidth is 675
		// and the rect starts at x = 622.5.
		float newWidth = Screen.height / 1.6f;

		PlayerCam.GetComponent<Camera>().pixelRect = new Rect((Screen.width - newWidth) * 0.5f, 0, newWidth, Screen.height);

		// GetInt returns 0 for a missing key, so a first run gets the high setting: forward
		// rendering, matGz, and 2x MSAA.
		if (PlayerPrefs.GetInt ("GraphicsCh") == 0) {
			PlayerCam.GetComponent<Camera>().renderingPath = RenderingPath.Forward;
			matGzA = new Material (matGz);
			QualitySettings.antiAliasing = 2;
			PlayerCam.GetComponent<Camera>().allowMSAA = true;
		} else {
			PlayerCam.GetComponent<Camera>().renderingPath = RenderingPath.VertexLit;
			matGzA = new Material (matGzLow);
			QualitySettings.antiAliasing = 0;
			PlayerCam.GetComponent<Camera>().allowMSAA = false;
		}
		// Hotspot at Vector2.zero puts the click point at the texture's top-left corner.
		Cursor.SetCursor(cursorTexture, Vector2.zero, CursorMode.Auto);
	}

	void Start () {


		// The 3D menu shows GlobalScore; any other scene using this script shows GlobalScore2D.
		if (SceneManager.GetActiveScene ().name == "menu_color") {
			maxScore.text = PlayerPrefs.GetInt ("GlobalScore").ToString ();
		} else {
			maxScore.text = PlayerPrefs.GetInt ("GlobalScore2D").ToString ();
		}

		rbSprehe = gameObject.GetComponent<Rigidbody>();
		// Freezing rotation keeps transform.forward fixed, so FixedUpdate's MovePosition always
		// pushes in the same direction.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

		GlVAR.dobavitcuba = 0;

        // Saturation is fixed at 0.4 and value at 0.6 with any hue, so every random color has the
        // same strength and brightness.
        ranCol = Random.ColorHSV(0f, 1f, 0.4f, 0.4f, 0.6f, 0.6f);

        RenderSettings.skybox.color = ranCol;
        RenderSettings.fogColor =  ranCol*0.5f;

        matParticle.color = ranCol*0.65f;
		// Fog gets half the color and particles and sphere get 0.65 of it, so the sky stays the
		// brightest.
		matGzA.color = ranCol*0.65f;

		SphereFX.GetComponent<Renderer>().material = matGzA;

        // Seeds the first blend that FixedUpdate animates.
        colorStart = Random.ColorHSV(0f, 1f, 0.4f, 0.4f, 0.6f, 0.6f);
        colorEnd = Random.ColorHSV(0f, 1f, 0.4f, 0.4f, 0.6f, 0.6f);

//Buttons
 		startGameX.GetComponent<Button>().onClick.AddListener(StartGame);
 		// Listeners are added in Start, so each scene load registers them once. backXSound reuses
 		// OtherMenu to get back from the sound panel.
 		otherX.GetComponent<Button>().onClick.AddListener(OtherMenu);
		blueGlass.GetComponent<Button>().onClick.AddListener(BlueGlass);
		bandW.GetComponent<Button>().onClick.AddListener(BandW);
		randColor.GetComponent<Button>().onClick.AddListener(RandColor);

		soundOnOff.GetComponent<Button>().onClick.AddListener(SoundOnOff);
		musicOnOff.GetComponent<Button>().onClick.AddListener(MusicOnOff);
		soundSetingsButon.GetComponent<Button>().onClick.AddListener(SoundSettings);
		backX.GetComponent<Button>().onClick.AddListener(MainMenu);
		backXSound.GetComponent<Button>().onClick.AddListener(OtherMenu);

		gammplay3D.GetComponent<Button>().onClick.AddListener(Gammplay3D);
		gammplay25D.GetComponent<Button>().onClick.AddListener(Gammplay25D);

		graphics.GetComponent<Button>().onClick.AddListener(GraphicsCh);

		// Labels are read from the saved flags, so they match the choices made before the last
		// scene load.
		if (PlayerPrefs.GetInt("SoundOff") == 1) {
			soundText.text = "Sound Off";
		} else {
			soundText.text = "Sound On";
		}

		if (PlayerPrefs.GetInt("MusicOff") == 1) {
			musicText.text = "Music Off";
		} else {
			musicText.text = "Music On";
		}

		audioMenu = gameObject.GetComponent<AudioSource>();
		audioFXcok = AudioEffeCts.GetComponent<AudioSource> ();

		if (PlayerPrefs.GetInt("GraphicsCh") == 0) {
			graphText.text = "Graphics: High";
		} else {
			graphText.text = "Graphics: Low";
		}
		 

		// A 0 entry makes a layer use the camera's far clip plane; only layer 8 is culled earlier,
		// at 400 units.
		float[] distances = new float[32];
            distances[8] = 400;
            PlayerCam.GetComponent<Camera>().layerCullDistances = distances;

	}


	void StartGame() {
		StartCoroutine (StartGameCor ());
	}

	/// <summary>
	/// Waits for the click's length plus 0.03 s so the sound can finish before LoadScene unloads
	/// the scene that holds the audio source. With sound off, the load happens at once.
	/// </summary>
	IEnumerator StartGameCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		// The active scene name picks the 3D or 2D game scene; any scene other than "menu_color"
		// counts as 2D.
		if (SceneManager.GetActiveScene ().name == "menu_color") {
			SceneManager.LoadScene ("main_color");
		} else {
			SceneManager.LoadScene ("main_color_2d");
		}
	}

	/// <summary>
	/// Hides the main and sound panels. SoundSettings only hides otherMenu, which relies on
	/// reaching it from here.
	/// </summary>
	void OtherMenu() {
		mainMenu.SetActive (false);
		otherMenu.SetActive (true);
		soundSetings.SetActive (false);

		if (PlayerPrefs.GetInt ("SoundOff") == 0) {

			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
		}
	}

	void MainMenu() {
		mainMenu.SetActive (true);
		otherMenu.SetActive (false);
		soundSetings.SetActive (false);

		if (PlayerPrefs.GetInt ("SoundOff") == 0) {

			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
		}
	}

	void BlueGlass() {
		// The three design buttons store 0, 1 or 2 under DesignLevel and then load the matching
		// menu scene.
		PlayerPrefs.SetInt ("DesignLevel", 0);
		StartCoroutine (BlueGlassCor ());
	}

	IEnumerator BlueGlassCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		if (SceneManager.GetActiveScene ().name == "menu_color") {
			SceneManager.LoadScene ("menu");
		} else {
			SceneManager.LoadScene ("menu_2d");
		}
	}

	void BandW() {
		PlayerPrefs.SetInt ("DesignLevel", 1);
		StartCoroutine (BandWCor ());
	}

	IEnumerator BandWCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		if (SceneManager.GetActiveScene ().name == "menu_color") {
			SceneManager.LoadScene ("menu_wb");
		} else {
			SceneManager.LoadScene ("menu_wb_2d");
		}
	}

	void RandColor() {
		PlayerPrefs.SetInt ("DesignLevel", 2);
		StartCoroutine (RandColorCor ());
	}

	IEnumerator RandColorCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		if (SceneManager.GetActiveScene ().name == "menu_color") {
			// Reloads the same color menu variant, which rolls new random colors in Start.
			SceneManager.LoadScene ("menu_color");
		} else {
			SceneManager.LoadScene ("menu_color_2d");
		}
	}

	void Gammplay3D() {
		// Gamplay325D holds 0 for 3D and 1 for 2.5D. The load target is fixed and does not depend
		// on the current scene.
		PlayerPrefs.SetInt ("Gamplay325D", 0);
		StartCoroutine (Gammplay3DCor ());
	}

	IEnumerator Gammplay3DCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		SceneManager.LoadScene ("menu_color");
	}

	void Gammplay25D() {
		PlayerPrefs.SetInt ("Gamplay325D", 1);
		StartCoroutine (Gammplay25DCor ());
	}

	IEnumerator Gammplay25DCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}
		SceneManager.LoadScene ("menu_color_2d");
	}

	/// <summary>
	/// Flips GraphicsCh between 0 and 1 and reloads the scene so Awake applies the new renderer,
	/// material and anti-aliasing.
	/// </summary>
	void GraphicsCh() {

		if (PlayerPrefs.GetInt("GraphicsCh") == 0) {
			PlayerPrefs.SetInt ("GraphicsCh", 1);
		} else {
			PlayerPrefs.SetInt ("GraphicsCh", 0);
		}

		StartCoroutine (GraphicsChCor ());
	}

	IEnumerator GraphicsChCor() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
			yield return new WaitForSeconds (audioFXcok.clip.length + 0.03f);
		}

		if (SceneManager.GetActiveScene ().name == "menu_color") {
			SceneManager.LoadScene ("menu_color");
		} else {
			SceneManager.LoadScene ("menu_color_2d");
		}
	}

	/// <summary>
	/// The click plays only when sound is switched back on, so switching it off is silent.
	/// </summary>
	void SoundOnOff() {
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			PlayerPrefs.SetInt ("SoundOff", 1);
			soundText.text = "Sound Off";
		} else {
			PlayerPrefs.SetInt ("SoundOff", 0);
			soundText.text = "Sound On";

			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
		}
	}
 
	/// <summary>
	/// Only the flag and label change here; LateUpdate starts or stops audioMenu on the next frame.
	/// </summary>
	void MusicOnOff() {
		if (PlayerPrefs.GetInt ("MusicOff") == 0) {
			PlayerPrefs.SetInt ("MusicOff", 1);
			musicText.text = "Music Off";
		} else {
			PlayerPrefs.SetInt ("MusicOff", 0);
			musicText.text = "Music On";
		}

		if (PlayerPrefs.GetInt ("SoundOff") == 0) {

			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
		}
	}

	void SoundSettings() {
		otherMenu.SetActive (false);
		soundSetings.SetActive (true);
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {

			audioFXcok.clip = music;
			audioFXcok.pitch = 1.0f;
			audioFXcok.panStereo = 0;
			audioFXcok.volume = audioFXcokVL;
			audioFXcok.Play ();
		}
	}

	void FixedUpdate () {
		// Adds 0.002 per fixed step, so one blend takes about 500 steps. At 1 the old end color
		// becomes the new start, which keeps the color change continuous.
		lerp = lerp + 0.002f;
        if (lerp > 1f)
        {
            lerp = 0;
            colorStart = colorEnd;
            colorEnd =  Random.ColorHSV(0f, 1f, 0.4f, 0.4f, 0.6f, 0.6f);
        }

        // Recomputed each step and applied with the same scaling as in Start.
        ranCol = Color.Lerp(colorStart, colorEnd,lerp);

        RenderSettings.skybox.color = ranCol;
        RenderSettings.fogColor =  ranCol*0.5f;

        matParticle.color = ranCol*0.65f;
        matGzA.color = ranCol*0.65f;

		if (deadBl == false) {

			// Moves 0.4 units along the rigidbody's forward axis each fixed step through the
			// physics system.
			rbSprehe.MovePosition (transform.position + transform.forward * 0.4f);

			SphereFX.transform.Rotate (Vector3.right * 3.5f);
		}
	}

	void LateUpdate () {

		// Stopping also sets volume to 0, so music that is turned back on fades in from silence.
		if (PlayerPrefs.GetInt ("MusicOff") == 0 && audioMenu.isPlaying == false) {
			audioMenu.Play ();
		} else if (PlayerPrefs.GetInt ("MusicOff") == 1 && audioMenu.isPlaying == true) {
			audioMenu.Stop ();
			audioMenu.volume = 0;
		}
		// Fades in by 0.003 per frame up to 0.3, which takes 100 frames from 0, and only while
		// playing.
		if (audioMenu.volume < 0.3f && audioMenu.isPlaying == true) {
			audioMenu.volume = audioMenu.volume + 0.003f;
		}









		// The product changes when either dimension changes, so this repeats Awake's camera fit
		// only after a resize.
		if (resolution != Screen.height * Screen.width) {

			float newWidth = Screen.height / 1.6f;

			PlayerCam.GetComponent<Camera>().pixelRect = new Rect((Screen.width - newWidth) * 0.5f, 0, newWidth, Screen.height);


			resolution = Screen.height * Screen.width;
		}
		
	}
}
