/*
 * Drives the player ball for a 3D scene named "main" and a 2D variant, which is any other scene.
 * Awake zeroes the GlVAR counters and sizes the camera. Start wires the buttons, reads PlayerPrefs
 * and may open the first-launch tutorial. Update turns joystick position into yaw and taps into
 * jumps. FixedUpdate pushes the ball forward once the score is above zero. LateUpdate resolves
 * death, score, pause, music fades and viewport size. Collision callbacks feed grounded state,
 * spin rate and forward speed back into those loops. MusicRandom alternates two audio sources, and
 * restart and menu coroutines reload scenes after a click sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

using UnityEngine.Analytics;

public class Gen_Z_Player : MonoBehaviour {

    /// <summary>
    /// Its anchoredPosition.x is the only steering input; Update multiplies it by posXPr and 22 to
    /// get a yaw angle in degrees.
    /// </summary>
    public RectTransform screenJoy;
    public Text textInDistance;
    public GameObject textInDistanceObj;
    public GameObject SphereFX;
    public Text textInDistance1;
    public GameObject textInDistance1Obj;
    public GameObject deadMenu;
    public GameObject pauseMenu;
    public GameObject HowGame;
    public Button restartGame;
    public Button mainMenu;
    public Button mainMenu1;
    public Button pauseGame;
    public Button closeAds;
    public Button startHowGame;
    public GameObject AudioMusic_1;
    public GameObject AudioMusic_2;
    public GameObject AudioEffeCts;
    public GameObject PlayerCam;
    /// <summary>
    /// Activated together with Donation when advcount reaches 10 during a restart.
    /// </summary>
    public GameObject AdsFon;
    /// <summary>
    /// While this panel is active, StartGameCor keeps polling and does not reload the scene;
    /// CloseAds is the only code here that hides it.
    /// </summary>
    public GameObject Donation;
    /// <summary>
    /// Start copies the chosen sphere material's colour onto this material directly rather than
    /// onto an instance.
    /// </summary>
    public Material matParticle;
    public Material matGz;
    public Material matGzLow;
    public Texture2D cursorTexture;

    // 0 - death
    // 1 - landing
    // 2 - jump
    // 3 - click
    // 4 - landing on a swapped cube
    // 5+ - in-game tracks
    public AudioClip[] music;

    /// <summary>
    /// Only LateUpdate sets this, and nothing here clears it, so a run stays over until a scene
    /// reload. It stops steering, movement, pause, scoring and the music loop.
    /// </summary>
    private bool deadBl; // проиграл?

    private Rigidbody rbSprehe;
    /// <summary>
    /// Steering gain per joystick pixel: 10 divided by the camera viewport width in 3D, and 0 in
    /// 2D, so 2D yaw is always 0.
    /// </summary>
    private float posXPr;
    /// <summary>
    /// In 3D a jump needs two taps less than 0.4 s apart while grounded; lastTapTime is updated on
    /// every tap.
    /// </summary>
    private float tapTime;
    private float lastTapTime;


    private int spareCounter;
    /// <summary>
    /// Collision callbacks set this; OnCollisionStay keeps it true for as long as contact lasts.
    /// </summary>
    private bool isGrounded;

    /// <summary>
    /// Set by a trigger tagged "platForm"; the next LateUpdate turns it into death.
    /// </summary>
    private bool hitPlatform;

    private float rotateX;
    /// <summary>
    /// Copied from GlVAR.scoretemp every LateUpdate while alive.
    /// </summary>
    private int localScore;
    private int globalScore;
    /// <summary>
    /// Latched true once localScore is above zero; FixedUpdate moves the ball only after that.
    /// </summary>
    private bool startDvig;


    /// <summary>
    /// Two music sources take turns so the next track can start before the current one ends;
    /// audioFXcok is a single source shared by every effect, so a new effect replaces the previous
    /// one.
    /// </summary>
    private AudioSource audioRandom;
    private AudioSource audioRandom2;
    private AudioSource audioFXcok;



    private float endAudioA;
    /// <summary>
    /// False while the matching music source should fade in; LateUpdate raises its volume and sets
    /// the flag once it reaches 0.35.
    /// </summary>
    private bool trStartAudioR;
    private bool trStartAudioL;
    /// <summary>
    /// Set once the first track has started; without it PauseGameStart does not touch music.
    /// </summary>
    private bool trStartAudioRA;
    /// <summary>
    /// True while the pause menu or tutorial is up; it blocks jump input.
    /// </summary>
    private bool trStartAudioRB;

    /// <summary>
    /// Death counter persisted as "AddCount"; at 10 or more a restart shows the donation panel and
    /// resets the stored value to 0.
    /// </summary>
    private int advcount;


    /// <summary>
    /// Degrees of visual spin per physics step: 4 after a landing, 2.5 once contact ends.
    /// </summary>
    private float rotCof = 2f;// начальная скорость анимации поворота сферы

    private bool is2DMode;

    // for difficulty
    private float forwardStep = 0.1f; // сдвиг вперед в координатах
    /// <summary>
    /// Base effects volume; every effect derives its volume from it.
    /// </summary>
    private float audioFXcokVL = 0.2f;

    /// <summary>
    /// Jumps used since the last landing in 2D mode; two are allowed.
    /// </summary>
    private int jumpTwo;

    /// <summary>
    /// Launch count; a value of 1 means first launch, which shows the tutorial.
    /// </summary>
    private int qtStart;

    private Material matGzA;



    /// <summary>
    /// Last seen pixel area. It starts at 0, so the first LateUpdate always recomputes the
    /// viewport.
    /// </summary>
    private float resolution;
    /// <summary>
    /// Marks which music source holds the current track: false for audioRandom, true for
    /// audioRandom2.
    /// </summary>
    private bool audchange;
    private Transform tr;
    private Transform sphereTransform;



    /// <summary>
    /// Awake runs before any Start in the scene, so the shared GlVAR counters are zeroed before
    /// others begin.
    /// </summary>
    void Awake()
    {
         GlVAR.scoretemp = 0;
         GlVAR.leveltemp = 0;
         GlVAR.leveluptemp = 0;
         GlVAR.masscube = 0;
         GlVAR.podmenacuba = 0;
         GlVAR.dobavitcuba = 0;

        // Pillarboxes a 1:1.6 viewport in the screen centre; for 1920x1080 the width is 675 and
        // the x offset (1920-675)/2 = 622.5.
        float curWidth = Screen.height / 1.6f;
        PlayerCam.GetComponent<Camera>().pixelRect = new Rect((Screen.width - curWidth) * 0.5f, 0, curWidth, Screen.height);


        // A missing key reads as 0, which selects forward rendering, 2x MSAA and the full
        // material; any other value uses VertexLit without anti-aliasing.
        if (PlayerPrefs.GetInt("GraphicsCh") == 0)
        {
            PlayerCam.GetComponent<Camera>().renderingPath = RenderingPath.Forward;
            // Copies the material so colour reads and renderer assignment work on an instance
            // rather than on the asset.
            matGzA = new Material(matGz);
            QualitySettings.antiAliasing = 2;
            PlayerCam.GetComponent<Camera>().allowMSAA = true;
        }
        else
        {
            PlayerCam.GetComponent<Camera>().renderingPath = RenderingPath.VertexLit;
            matGzA = new Material(matGzLow);
            QualitySettings.antiAliasing = 0;
            PlayerCam.GetComponent<Camera>().allowMSAA = false;
        }

        Cursor.SetCursor(cursorTexture, Vector2.zero, CursorMode.Auto);

    }


    void Start () 
    {
        tr = transform;
        sphereTransform = SphereFX.transform;

        // A missing key reads as 0, so the first launch stores and uses 1.
        qtStart = PlayerPrefs.GetInt("qtStart");
        qtStart += 1;
        PlayerPrefs.SetInt("qtStart", qtStart);

        deadMenu.SetActive(false);   

        pauseMenu.SetActive(false);

        textInDistanceObj.SetActive(true);

        textInDistance1Obj.SetActive(false);


        restartGame.GetComponent<Button>().onClick.AddListener(delegate
        {
            StartGame();
        });
        pauseGame.GetComponent<Button>().onClick.AddListener(delegate
        {
            PauseGameStart();
        });
        mainMenu.GetComponent<Button>().onClick.AddListener(delegate
        {
            MainMENU();
        });
        mainMenu1.GetComponent<Button>().onClick.AddListener(delegate
        {
            MainMENU1();
        });
        closeAds.GetComponent<Button>().onClick.AddListener(delegate
        {
            CloseAds();
        });

        // On first launch the tutorial's button resumes play through PauseGameStart, which also
        // hides HowGame.
        if (qtStart == 1)
        {
            startHowGame.GetComponent<Button>().onClick.AddListener(delegate
            {
                PauseGameStart();
            });

        }

        rbSprehe = GetComponent<Rigidbody>();

        //изменение скорости сдвига по X в зависимости от размера экрана 
        if (SceneManager.GetActiveScene().name == "main")
        {
            // A 500 px wide viewport gives 0.02, so a joystick x of 100 yields 100*0.02*22 = 44
            // degrees.
            posXPr = 10f / PlayerCam.GetComponent<Camera>().pixelRect.width;
            rbSprehe.constraints = RigidbodyConstraints.FreezeRotation;

            globalScore = PlayerPrefs.GetInt("GlobalScore");
        }
        else
        {
            posXPr = 0;
            // Freezing X keeps the 2D ball on its track, since its yaw never changes.
            rbSprehe.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX;
           
            is2DMode = true;
         
            globalScore = PlayerPrefs.GetInt("GlobalScore2D");
        }

        audioRandom = AudioMusic_1.GetComponent<AudioSource>();
        audioRandom2 = AudioMusic_2.GetComponent<AudioSource>();
        audioFXcok =  AudioEffeCts.GetComponent<AudioSource>();
        SphereFX.GetComponent<Renderer>().material = matGzA;
        matParticle.color = matGzA.color;

        if (PlayerPrefs.GetInt("MusicOff") == 0)
        {
            StartCoroutine(MusicRandom());
        }

        advcount = PlayerPrefs.GetInt("AddCount");

        //старт
        if (qtStart == 1)
        {
           
            // A time scale of 0 stops FixedUpdate and scaled waits such as those in MusicRandom,
            // while Update keeps running; trStartAudioRB stops taps from jumping.
            HowGame.SetActive(true);
           
            Time.timeScale = 0;

            if (PlayerPrefs.GetInt("MusicOff") == 0)
            {
                audioRandom.Pause(); 
            }
            if (PlayerPrefs.GetInt("MusicOff") == 0)
            {
                audioRandom2.Pause(); 
            }

            trStartAudioRB = true;

         
        }

        //camera
        float[] distances = new float[32];
        // Objects on layer 8 are culled beyond 400 units; the zero entries fall back to the far
        // clip plane.
        distances[8] = 400;
        PlayerCam.GetComponent<Camera>().layerCullDistances = distances;
      

    }


    private void StartGame()
    {
        StartCoroutine(StartGameCor());
    }
    /// <summary>
    /// Plays the click, waits for it, may show the donation panel, then reloads the current mode's
    /// scene.
    /// </summary>
    private IEnumerator StartGameCor()
    {

        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioFXcok.clip = music[3];
            audioFXcok.pitch = 1f;
            audioFXcok.panStereo = 0f;
            audioFXcok.volume = audioFXcokVL;
            audioFXcok.Play();
            // WaitForSeconds uses scaled time, so this wait finishes only while the time scale is
            // above 0.
            yield return new WaitForSeconds(audioFXcok.clip.length);
        }

        if (advcount >= 10)
        {
            PlayerPrefs.SetInt("AddCount", 0);

            audioFXcok.Stop();
            audioRandom.Stop();
            audioRandom2.Stop();

            AdsFon.SetActive(true);
            Donation.SetActive(true);

        }


        // Polls every 0.1 s until CloseAds hides the panel; if the panel never opened, the loop is
        // skipped.
        while (Donation.activeSelf)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (!Donation.activeSelf)
        {
            if (SceneManager.GetActiveScene().name == "main")
            {
                SceneManager.LoadScene("main");
            }
            else
            {
                SceneManager.LoadScene("main_2d");
            }
        }

    }

    private void CloseAds()
    {
        Donation.SetActive(false);
    }


    private void MainMENU()
    {
        StartCoroutine(MainMENUCor());
    }
    /// <summary>
    /// Restores the time scale so the scaled wait in MainMENUCor can finish when called from the
    /// paused state; freezing position holds the ball still meanwhile.
    /// </summary>
    private void MainMENU1()
    {
        StartCoroutine(MainMENUCor());

        rbSprehe.constraints = RigidbodyConstraints.FreezePosition;
        Time.timeScale = 1;
    }
    private IEnumerator MainMENUCor()
    {
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioFXcok.clip = music[3];
            audioFXcok.pitch = 1f;
            audioFXcok.panStereo = 0f;
            audioFXcok.volume = audioFXcokVL;
            audioFXcok.Play();

            // Waits an extra 0.1 s past the click so it is heard before the scene changes.
            yield return new WaitForSeconds(audioFXcok.clip.length + 0.1f);
        }

        if (SceneManager.GetActiveScene().name == "main")
        {
            SceneManager.LoadScene("menu");
        }
        else
        {
            SceneManager.LoadScene("menu_2d");
        }
      
    }



    /// <summary>
    /// Starts the first track silent for LateUpdate to fade in. It then keeps switching sources,
    /// starting each new track 3 s before the current one ends, so the old track overlaps for its
    /// last 3 s. Death is checked only once per full cycle of two tracks.
    /// </summary>
    private IEnumerator MusicRandom ()
    {
       
        audchange = false;

        // The int overload of Random.Range excludes its upper bound, so indices 5 to 23 are picked
        // and music needs at least 24 clips.
        audioRandom.clip = music[Random.Range(5, 24)];
        audioRandom.volume = 0;
        audioRandom.Play();
        trStartAudioRA = true;
        yield return new WaitForSeconds(audioRandom.clip.length - 3);

        while (!deadBl)
        {
            // Clearing the flag lets LateUpdate fade this source up if its volume is below 0.35.
            trStartAudioL = false;
            audchange = true;

            audioRandom2.clip = music[Random.Range(5, 24)];
            audioRandom2.Play();
            yield return new WaitForSeconds(audioRandom2.clip.length - 3);

            trStartAudioR = false;
            audchange = false;

            audioRandom.clip = music[Random.Range(5, 24)];
            audioRandom.Play();
            yield return new WaitForSeconds(audioRandom.clip.length - 3);
            
        }

    }

 

    void FixedUpdate ()
    {

        if (!deadBl && startDvig)
        {
            // The ball moves along its own forward axis, which Update yaws from the joystick, so
            // steering changes its heading.
            rbSprehe.MovePosition(tr.position + tr.forward * forwardStep);

            // Spins only the visual child; at 4 degrees per step and 50 steps per second that is
            // 200 degrees per second.
            sphereTransform.Rotate(Vector3.right * rotCof);
        }

    }


    //приостановка по частичному ухождении игрока
    void OnApplicationPause(bool pauseB)
    {
        // Pauses when the app goes to the background mid-run; nothing happens after death.
        if(pauseB && !deadBl)
        {
            PauseGame();
        }
    }
    //auto
    private void PauseGame()
    {
        pauseMenu.SetActive(true);

        Time.timeScale = 0;

        if (PlayerPrefs.GetInt("MusicOff") == 0)
        {
            audioRandom.Pause(); 
        }
        if (PlayerPrefs.GetInt("MusicOff") == 0)
        {
            audioRandom2.Pause(); 
        }
        trStartAudioRB = true;
    }


    //pause
    private void PauseGameStart()
    {
        if (qtStart == 1)
        {
            HowGame.SetActive(false);
        }
        

        pauseMenu.SetActive(false);

        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("MusicOff") == 0 && trStartAudioRA)
        {
            if (!audchange)
            {
                audioRandom.Play();
                trStartAudioR = false;
            }
            if (audchange)
            {
                audioRandom2.Play();
                trStartAudioL = false;
            }
            audioRandom.volume = 0;
            audioRandom2.volume = 0;
        }
        // Clearing this re-enables jumping on the next tap.
        trStartAudioRB = false;
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioFXcok.clip = music[3];
            audioFXcok.pitch = 1f;
            audioFXcok.panStereo = 0f;
            audioFXcok.volume = audioFXcokVL;
            audioFXcok.Play();
        }

    }


    void Update ()
    {
        //двигаем (рутируем) игрока
        if (!deadBl)
        {

            // The clamp keeps yaw within 64 degrees of straight ahead whatever the joystick
            // offset.
            rotateX = (screenJoy.anchoredPosition.x) * posXPr * 22f;
            rotateX = Mathf.Clamp(rotateX, -64f, 64f);
            transform.localEulerAngles = new Vector3(0f, rotateX, 0f);

            //jump
            if (Input.GetMouseButtonDown(0) && !trStartAudioRB)
            {

                if (!is2DMode)
                {
                    tapTime = Time.time;

                    // Taps at 2.00 s and 2.30 s jump; taps at 2.00 s and 2.50 s do not, and the
                    // second tap becomes the new reference.
                    if (isGrounded && (tapTime - lastTapTime) < 0.4f)
                    {
                        isGrounded = false;
                        rbSprehe.AddForce(Vector3.up * 7.1f, ForceMode.Impulse);
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            audioFXcok.Stop();
                            audioFXcok.clip = music[2];
                            audioFXcok.pitch = Random.Range(0.85f, 1f);
                            audioFXcok.panStereo = Random.Range(-0.3f, 0.3f);
                            // With a base of 0.2 the volume falls in 0.275 to 0.32, minus at most
                            // 0.005 for pitch.
                            audioFXcok.volume = Random.Range(audioFXcokVL + 0.075f, audioFXcokVL + 0.12f) - audioFXcok.pitch * 0.005f;
                            if (!audioFXcok.isPlaying)
                                audioFXcok.Play();
                        }
                    }

                    lastTapTime = tapTime;
                }
                else
                {
                    // The first tap gives an impulse of 6.5 and the second 7; later taps are
                    // ignored until OnCollisionEnter resets the count. There is no grounded check,
                    // so a jump can be spent in mid-air.
                    if (jumpTwo <= 1)
                    {
                        jumpTwo += 1;
                        if (jumpTwo == 1)
                        {
                            rbSprehe.AddForce(Vector3.up * 6.5f, ForceMode.Impulse);
                        }
                        else
                        {
                            rbSprehe.AddForce(Vector3.up * 7f, ForceMode.Impulse);
                        }
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            audioFXcok.Stop();
                            audioFXcok.clip = music[2];
                            audioFXcok.pitch = Random.Range(0.85f, 1f);
                            audioFXcok.panStereo = Random.Range(-0.3f, 0.3f);
                            audioFXcok.volume = Random.Range(audioFXcokVL + 0.075f, audioFXcokVL + 0.12f) - audioFXcok.pitch * 0.005f;
                            if (!audioFXcok.isPlaying)
                                audioFXcok.Play();
                        }
                    }
                }

            }

        }


    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update this frame, so the score read below includes this
        // frame's changes from other scripts.
        if (Input.GetKeyDown(KeyCode.Escape) && !deadBl)
        {
            PauseGame();
        }

        if (!deadBl)
        {
            if(localScore > 0)
            {
                startDvig = true;
            }

            //умер
            if (hitPlatform)//stop
            {
                // Because this branch is guarded by !deadBl, the death handling runs once per run.
                deadBl = true;

                deadMenu.SetActive(true);

                textInDistanceObj.SetActive(false);

                textInDistance1Obj.SetActive(true);

                // The best score is kept per mode under separate keys, matching the key Start
                // read.
                if (localScore > globalScore)
                {
                    if (!is2DMode)
                    {
                        PlayerPrefs.SetInt("GlobalScore", localScore);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("GlobalScore2D", localScore);
                    }
                }

                textInDistance1.text = localScore.ToString();

                // Sends the launch count and the score as the x and y of a position payload.
                Analytics.CustomEvent("Stats", new Vector3(qtStart, localScore));

                GlVAR.scoretemp = 0;
                GlVAR.leveltemp = 0;
                GlVAR.leveluptemp = 0;
                GlVAR.masscube = 0;

                // Freezing position stops the ball where it died; FixedUpdate has already stopped
                // moving it because deadBl is set.
                rbSprehe.constraints = RigidbodyConstraints.FreezePosition;

                if (PlayerPrefs.GetInt("MusicOff") == 0)
                {
                    //трек канал 1
                   

                    audioRandom.volume = 0.3f;
                    // Leaves the current tracks playing at half pitch as a death effect.
                    audioRandom.pitch = 0.5f;
                    audioRandom2.volume = 0.3f;
                    audioRandom2.pitch = 0.5f;
                }
                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    //трек 
                    audioFXcok.Stop();
                    audioFXcok.clip = music[0];
                    audioFXcok.pitch = 1f;
                    audioFXcok.panStereo = 0f;
                    audioFXcok.volume = audioFXcokVL + 0.05f;
                    audioFXcok.Play();
                }

                //increase ads
                advcount += 1;
                // Saved at once so the count survives the reload done by restart or menu.
                PlayerPrefs.SetInt("AddCount", advcount);
            }

            //music widen up
            if (!trStartAudioR)
            {
                // At 0.003 per frame a fade from 0 to 0.35 takes about 117 frames, roughly 2 s at
                // 60 fps.
                if (audioRandom.volume < 0.35f)
                    audioRandom.volume += 0.003f;
                else
                    trStartAudioR = true;
            }
            if (!trStartAudioL)
            {
                if (audioRandom2.volume < 0.35f)
                    audioRandom2.volume += 0.003f;
                else
                    trStartAudioL = true;
            }

            ///score
            localScore = GlVAR.scoretemp;
            textInDistance.text = localScore.ToString();
        }

        ///resolution
        if (resolution != Screen.height * Screen.width)
        {
            float curWidth = Screen.height / 1.6f;
            PlayerCam.GetComponent<Camera>().pixelRect = new Rect((Screen.width - curWidth) * 0.5f, 0, curWidth, Screen.height);

            if (!is2DMode)
            {
                //speed x
                posXPr = 10f / PlayerCam.GetComponent<Camera>().pixelRect.width;
            }

            resolution = Screen.height * Screen.width;
        }
        
    }


    //проверка наличия коллайдера
    void OnCollisionStay (Collision collision)
    {
        isGrounded = true;
    }
    void OnCollisionEnter (Collision collision)
    {
        // Any collision counts as a landing: jumps reset, spin speeds up and forward speed returns
        // to its landed value, 0.12 in 2D.
        isGrounded = true;
        jumpTwo = 0;
        rotCof = 4f;
        if (!is2DMode)
        {
            forwardStep = 0.1f;
        }
        else
        {            
            forwardStep = 0.12f;
        }

        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioFXcok.Stop();
            // Uses the swapped-cube landing clip when GlVAR.podmenacuba is 1.
            if (GlVAR.podmenacuba == 1)
            {
                audioFXcok.clip = music[4];
            }
            else
            {
                audioFXcok.clip = music[1];
            }
            audioFXcok.pitch = Random.Range(0.55f, 0.65f);
            audioFXcok.panStereo = UnityEngine.Random.Range(-0.5f, 0.5f);
            // With a base of 0.2 the volume lands between 0.15 and 0.2, minus 0.0165 to 0.0195 for
            // pitch.
            audioFXcok.volume = UnityEngine.Random.Range(audioFXcokVL - 0.05f, audioFXcokVL) - audioFXcok.pitch * 0.03f;
            audioFXcok.Play();
        }
    }
    void OnCollisionExit(Collision collision)
    {
        isGrounded = false;
        // The ball moves slightly slower and spins slower while airborne: 0.095 in 3D and 0.1 in
        // 2D.
        rotCof = 2.5f;
        if (!is2DMode)
        {
            forwardStep = 0.095f;
        }
        else
        {
            forwardStep = 0.1f;
        }
    }

    void OnTriggerEnter (Collider other)
    {
        // Only sets the flag; death, score saving and menus happen in the next LateUpdate.
        if(other.tag == "platForm")
        {
            hitPlatform = true;

                
        }
    }



}
