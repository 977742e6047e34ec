/*
 * Each platform block, on Start, reads the shared score, level, level-up and mass counters from
 * GlVAR. It lightens its own rigidbody, tints copies of its materials by scene theme, and rolls by
 * level band whether it spins, shatters when landed on or makes the next block a flat slab. It
 * then adds decorative chunks and spawns a platform below itself. The first time PlayerBody
 * touches the block, it writes the advanced counters back to GlVAR and spawns the next block ahead
 * in z, or shatters into 27 pieces and drops a replacement bar. Each new block's Start reads what
 * the previous block's collision wrote.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cube_Gen_Cube : MonoBehaviour {
    /// <summary>
    /// CubeRand is the block spawned next, inCubeRand gets the inner material and is hidden on wide
    /// blocks, CubeRand3in is the shatter piece, CubeRand2in the decorative chunk and platForm is
    /// the object placed below.
    /// </summary>
    public GameObject CubeRand, inCubeRand, CubeRand3in, CubeRand2in, platForm;
    public Material cube2, cube2Low;
    public Material matGz, matGzLow, matGzIn, matGzInLow;
    /// <summary>
    /// Each block gets its own copies made in Awake, so changing their colour never touches the
    /// shared material assets.
    /// </summary>
    private Material matGzA, matGzAIn, matGzANar;
    /// <summary>
    /// Set on the first PlayerBody contact so that a landing is counted only once.
    /// </summary>
    bool landed;
    float levelRotateRand;
    Rigidbody rbRotate;
    bool spins, shatters, nextIsSlab;
    /// <summary>
    /// The block's starting height. It steers the next block's vertical offset so the chain drifts
    /// back toward the -10..10 band.
    /// </summary>
    float stabPosY;
    Vector3 nextRotation, chunkPosition;
    /// <summary>
    /// Local copies of the GlVAR counters, taken in Start and advanced in OnCollisionEnter.
    /// </summary>
    float scorete, levelte, levelupte, massCube;
    int levelupteINT;
    void Awake()
    {
        // GraphicsCh 0 selects the full materials and any other value the low ones. This runs in
        // Awake so the copies exist before Start colours them.
        if (PlayerPrefs.GetInt("GraphicsCh") == 0)
        {
            matGzA = new Material(matGz);
            matGzAIn = new Material(matGzIn);
            matGzANar = new Material(cube2);
        }
        else
        {
            matGzA = new Material(matGzLow);
            matGzAIn = new Material(matGzInLow);
            matGzANar = new Material(cube2Low);
        }
    }
    void Start()
    {
        scorete = GlVAR.scoretemp;
        levelte = GlVAR.leveltemp;
        levelupte = GlVAR.leveluptemp;
        massCube = GlVAR.masscube;
        stabPosY = transform.position.y;
        rbRotate = GetComponent<Rigidbody>();

        // Only blocks heavier than 0.5 are lightened, once, by the mass built up over earlier
        // landings. For example, mass 5 with masscube 1.2 gives 3.8.
        if (rbRotate.mass > 0.5f)
            rbRotate.mass -= GlVAR.masscube;

        if (SceneManager.GetActiveScene().name == "main" || SceneManager.GetActiveScene().name == "main_2d")
        {
            // The renderer still holds the prefab's material here, so the tint scales the prefab
            // colour. Wide blocks (x above 1.1) get a fixed 0.9 factor instead of a random one.
            matGzA.color = GetComponent<Renderer>().sharedMaterial.color * Random.Range(0.8f, 1.05f);
            if (transform.localScale.x > 1.1f)
            {
                matGzA.color = GetComponent<Renderer>().sharedMaterial.color * 0.9f;
            }
        }
        if (SceneManager.GetActiveScene().name == "main_wb" || SceneManager.GetActiveScene().name == "main_wb_2d")
        {
            // Grey theme: outer and inner parts get random grey levels with partial alpha, and
            // wide blocks are more transparent.
            float grey = Random.Range(0.17f, 0.22f);
            if (transform.localScale.x < 1.1f)
            {
                matGzA.color = new Color(grey, grey, grey, Random.Range(0.8f, 0.85f));
            }
            else
            {
                matGzA.color = new Color(grey, grey, grey, Random.Range(0.6f, 0.7f));
            }
            float innerGrey = Random.Range(0.35f, 0.45f);
            matGzAIn.color = new Color(innerGrey, innerGrey, innerGrey, Random.Range(0.4f, 0.5f));
        }
        if (SceneManager.GetActiveScene().name == "main_color" || SceneManager.GetActiveScene().name == "main_color_2d")
        {
            // Random hue with saturation fixed at 0.4, value at 0.3 and alpha 0.75 to 0.85. The
            // inner colour at the next step is still taken from the prefab's material.
            matGzA.color = Random.ColorHSV(0.0f, 1f, 0.4f, 0.4f, 0.3f, 0.3f, 0.75f, 0.85f);
            if (transform.localScale.x > 1.1f)
            {
                matGzA.color = GetComponent<Renderer>().sharedMaterial.color * 0.9f;
            }
            matGzAIn.color = GetComponent<Renderer>().sharedMaterial.color * 0.9f;
        }
        GetComponent<Renderer>().material = matGzA;
        inCubeRand.GetComponent<Renderer>().material = matGzAIn;
        // The chunk material is a darker copy of the final outer colour, so this must come before
        // ChangeDesign and ChangeDesign1.
        matGzANar.color = matGzA.color * 0.9f;
        levelupteINT = Mathf.FloorToInt(levelupte);

        // Hazards are rolled only at levels 3-7, 15-19, 30-34 and 45-49 of the 0..60 level cycle.
        if ((3f <= levelte && levelte < 8f) || (15f <= levelte && levelte < 20f) || (30f <= levelte && levelte < 35) || (45f <= levelte && levelte < 50))
        {
            if (transform.localScale.x < 1.1f && scorete > 9f)
            {
                if (levelupteINT <= 5)
                {
                    // The integer Random.Range excludes its maximum, so the chance is 1 in (7 -
                    // levelupteINT). At level-up 2 that is 1 in 5. Past level-up 5 the chance is a
                    // flat 1 in 2.
                    if (UnityEngine.Random.Range(0, 7 - levelupteINT) == 0)
                    {
                        spins = true;
                        if (UnityEngine.Random.Range(1, 3) == 1)
                        {
                            // Range(1, 3) yields 1 or 2, which picks the spin direction. The
                            // magnitude is 0.5 to 1 plus 0.25 per level-up, so level-up 2 gives
                            // 1.0 to 1.5.
                            levelRotateRand = UnityEngine.Random.Range(0.5f, 1f) + levelupte * 0.25f;
                        }
                        else
                        {
                            levelRotateRand = UnityEngine.Random.Range(-1f, -0.5f) - levelupte * 0.25f;
                        }
                    }
                }
                else if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    spins = true;
                    if (UnityEngine.Random.Range(1, 3) == 1)
                    {
                        // Past level-up 5 the extra magnitude is capped at 7/4.
                        levelRotateRand = UnityEngine.Random.Range(0.5f, 1f) + 7 / 4f;
                    }
                    else
                    {
                        levelRotateRand = UnityEngine.Random.Range(-1f, -0.5f) - 7 / 4f;
                    }
                }
            }
            if (levelupteINT <= 5)
            {
                // Shattering needs the block above y -15, a score over 9, and the previous block
                // not being a replacement (podmenacuba 0).
                if (stabPosY > -15f && UnityEngine.Random.Range(0, 7 - levelupteINT) == 0 && scorete > 9f && GlVAR.podmenacuba == 0)
                {
                    shatters = true;
                }
                // The next block becomes a flat slab with a chance of 1 in (10 - levelupteINT).
                if (UnityEngine.Random.Range(0, 10 - levelupteINT) == 0)
                {
                    nextIsSlab = true;
                }
            }
            else
            {
                if (stabPosY > -15f && UnityEngine.Random.Range(0, 2) == 0 && GlVAR.podmenacuba == 0)
                {
                    shatters = true;
                }
                if (UnityEngine.Random.Range(0, 5) == 0)
                {
                    nextIsSlab = true;
                }
            }
        }
        // Clearing the flag right after the checks means only the single block spawned after a
        // shatter is exempt.
        if (GlVAR.podmenacuba == 1)
        {
            GlVAR.podmenacuba = 0;
        }
        if (transform.localScale.x > 1.1f)
        {
            inCubeRand.SetActive(false);
        }
        // Edge chunks go only on narrow blocks, and only after the first level-up.
        if (levelupteINT >= 1)
        {
            if (transform.localScale.x < 1.1f)
            {
                ChangeDesign();
            }
        }
        GameObject platform = Instantiate(platForm);
        // The three 3D scenes put the platform 8 below and 10 deep. All other scenes put it 12
        // below and 20 deep.
        if (SceneManager.GetActiveScene().name == "main" || SceneManager.GetActiveScene().name == "main_wb" || SceneManager.GetActiveScene().name == "main_color")
        {
            platform.transform.position = new Vector3(transform.position.x, transform.position.y - 8f, transform.position.z);
            platform.transform.localScale = new Vector3(20f, 1f, 10f);
        }
        else
        {
            platform.transform.position = new Vector3(transform.position.x, transform.position.y - 12f, transform.position.z);
            platform.transform.localScale = new Vector3(20f, 1f, 20f);
        }
        if (scorete > 3f)
        {
            ChangeDesign1();
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.name == "PlayerBody" && landed == false)
        {
            landed = true;
            scorete = scorete + 1f;
            GlVAR.scoretemp = Mathf.FloorToInt(scorete);
            // levelte runs 0..60. Landing at 60 wraps it to 0 and adds a level-up, so the size
            // bands restart with harder parameters.
            if (levelte == 60f)
            {
                levelte = 0f;
                levelupte = levelupte + 1f;
                GlVAR.leveltemp = Mathf.FloorToInt(levelte);
                GlVAR.leveluptemp = Mathf.FloorToInt(levelupte);
            }
            else
            {
                levelte = levelte + 1f;
                GlVAR.leveltemp = Mathf.FloorToInt(levelte);
            }
            if (shatters == false)
            {
                GameObject nextBlock = Instantiate(CubeRand);
                if (nextIsSlab == false)
                {
                    // Next-block size depends on the level band. Below 15 it is a long 1x1x10 bar.
                    // From 15 to 29 it is shorter. From 30 to 44 it is thinner. From 45 to 59 it
                    // is both shorter and thinner.
                    if (levelte < 15f)
                    {
                        nextBlock.transform.localScale = new Vector3(1f, 1f, 10f);
                        // Each landing adds 0.4 + 0.075 per level-up to the mass that the next
                        // block subtracts. With no level-ups, a block that read 1.2 publishes 1.6.
                        massCube = massCube + 0.4f + levelupte * 0.075f; GlVAR.masscube = massCube;
                    }
                    // At the first level of each band GlVAR.masscube is set to 0, and the guarded
                    // writes below skip publishing, so the next block starts its mass count from
                    // zero.
                    if (levelte == 15f) { GlVAR.masscube = 0; }
                    if (levelte >= 15f && levelte < 30f)
                    {
                        if (levelupte <= 4f)
                        {
                            // Length is 6 to 8 minus level-ups. At level-up 2 that gives 4 to 6.
                            // After level-up 4 it is a fixed 2 to 4.
                            nextBlock.transform.localScale = new Vector3(1f, 1f, UnityEngine.Random.Range(6f, 8f) - levelupte);
                        }
                        else
                        {
                            nextBlock.transform.localScale = new Vector3(1f, 1f, UnityEngine.Random.Range(2f, 4f));
                        }
                        massCube = massCube + 0.4f + levelupte * 0.075f;
                        if (levelte > 15f) { GlVAR.masscube = massCube; }
                    }
                    if (levelte == 30f) { GlVAR.masscube = 0; }
                    if (levelte >= 30f && levelte < 45f)
                    {
                        float thickness = UnityEngine.Random.Range(0.7f, 0.9f);
                        if (levelupte <= 4f)
                        {
                            // Cross-section shrinks by 0.1 per level-up. At level-up 2, a
                            // thickness of 0.7 to 0.9 becomes 0.5 to 0.7.
                            nextBlock.transform.localScale = new Vector3(thickness - levelupte * 0.1f, thickness - levelupte * 0.1f, 10f);
                        }
                        else
                        {
                            nextBlock.transform.localScale = new Vector3(thickness - 0.4f, thickness - 0.4f, 10f);
                        }
                        massCube = massCube + 0.4f + levelupte * 0.075f;
                        if (levelte > 30f) { GlVAR.masscube = massCube; }
                    }
                    if (levelte == 45f) { GlVAR.masscube = 0; }
                    if (levelte >= 45f && levelte < 60f)
                    {
                        float thickness = UnityEngine.Random.Range(0.65f, 0.95f);
                        if (levelupte <= 4f)
                        {
                            nextBlock.transform.localScale = new Vector3(thickness - levelupte * 0.1f, thickness - levelupte * 0.1f, UnityEngine.Random.Range(6f, 8f) - levelupte);
                        }
                        else
                        {
                            nextBlock.transform.localScale = new Vector3(thickness - 0.4f, thickness - 0.4f, UnityEngine.Random.Range(2f, 4f));
                        }
                        massCube = massCube + 0.4f + levelupte * 0.075f;
                        if (levelte > 45f) { GlVAR.masscube = massCube; }
                    }
                    // At level 60 no band matches, so the new block keeps the prefab's scale.
                    if (levelte == 60f) { GlVAR.masscube = 0; }
                }
                if (nextIsSlab == true)
                {
                    if (levelupteINT <= 5)
                    {
                        // A slab is wide and 0.5 thick. Its x and z grow with level-ups, up to an
                        // extra 5 after level-up 5.
                        nextBlock.transform.localScale = new Vector3(UnityEngine.Random.Range(2f, 4f) + levelupte, 0.5f, UnityEngine.Random.Range(6f, 7f) + levelupte);
                    }
                    else
                    {
                        nextBlock.transform.localScale = new Vector3(UnityEngine.Random.Range(2f, 4f) + 5f, 0.5f, UnityEngine.Random.Range(6f, 7f) + 5f);
                    }
                }
                // In the 3D scenes the next block is offset by 0.5 to 1.01 in x and y, each with a
                // random sign.
                if (SceneManager.GetActiveScene().name == "main" || SceneManager.GetActiveScene().name == "main_wb" || SceneManager.GetActiveScene().name == "main_color")
                 {
                       float rx;
                       if (UnityEngine.Random.Range(1, 3) == 1)
                       {
                          rx = UnityEngine.Random.Range(0.5f, 1.01f) * (-1f);
                       }
                       else
                       {
                          rx = UnityEngine.Random.Range(0.5f, 1.01f);
                       }
                       float ry;
                       if (UnityEngine.Random.Range(1, 3) == 2)
                       {
                          ry = UnityEngine.Random.Range(0.5f, 1.01f) * (-1f);
                       }
                       else
                       {
                          ry = UnityEngine.Random.Range(0.5f, 1.01f);
                       }
                       // Far end of this block plus half the new block's length plus a gap. A
                       // block at z 20 of length 10, followed by one of length 6, lands at z 28.1
                       // to 28.9.
                       float nextZ = transform.position.z + transform.localScale.z * 0.5f + nextBlock.transform.localScale.z * 0.5f + UnityEngine.Random.Range(0.1f, 0.9f);
                       // Below -10 the step is forced upward and above 10 forced downward. At
                       // exactly -10 or 10 no branch runs, so the block keeps its instantiated
                       // position.
                       if (stabPosY > -10f && stabPosY < 10f)
                       {
                          nextBlock.transform.position = new Vector3(transform.position.x + rx, transform.position.y + ry, nextZ);
                       }
                       if (stabPosY < -10f)
                       {
                          nextBlock.transform.position = new Vector3(transform.position.x + rx, transform.position.y + UnityEngine.Random.Range(0.5f, 1.01f), nextZ);
                       }
                       if (stabPosY > 10f)
                       {
                          nextBlock.transform.position = new Vector3(transform.position.x + rx, transform.position.y - UnityEngine.Random.Range(0.5f, 1.01f), nextZ);
                       }
                 }
                 else
                 {
                       // The other scenes set x absolutely, near 0, and use larger vertical steps
                       // and z gaps of 2 to 4.5.
                       float rx;
                       if (UnityEngine.Random.Range(1, 3) == 1)
                       {
                          rx = UnityEngine.Random.Range(0f, 0.2f) * (-1f);
                       }
                       else
                       {
                          rx = UnityEngine.Random.Range(0f, 0.2f);
                       }
                       float ry;
                       if (UnityEngine.Random.Range(1, 3) == 2)
                       {
                          ry = UnityEngine.Random.Range(2f, 4f) * (-1f);
                       }
                       else
                       {
                          ry = UnityEngine.Random.Range(2f, 4.5f);
                       }
                       float nextZ = transform.position.z + transform.localScale.z * 0.5f + nextBlock.transform.localScale.z * 0.5f + UnityEngine.Random.Range(2f, 4.5f);
                       if (stabPosY > -10f && stabPosY < 10f)
                       {
                          nextBlock.transform.position = new Vector3(rx, transform.position.y + ry, nextZ);
                       }
                       if (stabPosY < -10f)
                       {
                          nextBlock.transform.position = new Vector3(rx, transform.position.y + UnityEngine.Random.Range(2f, 4.5f), nextZ);
                       }
                       if (stabPosY > 10f)
                       {
                          nextBlock.transform.position = new Vector3(rx, transform.position.y - UnityEngine.Random.Range(2f, 4.5f), nextZ);
                       }
                 }
                // Euler angles are 0..360, so any x or y tilt beyond ±7 degrees is snapped to 0.
                // The z spin is carried over.
                nextRotation = transform.rotation.eulerAngles;
                if (7f < nextRotation.x && nextRotation.x < 353f) { nextRotation.x = 0f; }
                if (7f < nextRotation.y && nextRotation.y < 353f) { nextRotation.y = 0f; }
                if (nextIsSlab == true)
                {
                    // Slabs are turned 160 to 200 degrees about z.
                    nextRotation.z = UnityEngine.Random.Range(160.0f, 200.0f);
                }
                nextBlock.transform.rotation = Quaternion.Euler(nextRotation);
            }
            if (shatters == true)
            {
                // Podmena_Cuba destroys this block. Unity defers Destroy to the end of the frame,
                // so the replacement bar is still spawned 4 below and 1 ahead. The flag keeps that
                // replacement from rolling a shatter itself.
                Podmena_Cuba();
                GameObject replacement = Instantiate(CubeRand);
                replacement.transform.localScale = new Vector3(1f, 1f, 10f);
                replacement.transform.position = new Vector3(transform.position.x, transform.position.y - 4f, transform.position.z + 1f);
                GlVAR.podmenacuba = 1;
            }
        }
    }
    void FixedUpdate()
    {
        if (spins == true)
        {
            // Torque about the local z axis is applied on every physics step while spin is
            // enabled.
            rbRotate.AddTorque(transform.forward * levelRotateRand);
        }
    }
    void OnBecameInvisible()
    {
        // Removes the block 9 seconds after no camera renders it.
        Destroy(gameObject, 9f);
    }
    /// <summary>
    /// Splits the block into a 3x3x3 grid of pieces. Each piece is a third of the local unit cube,
    /// so parented to the block the pieces fill its scaled shape.
    /// </summary>
    void Podmena_Cuba()
    {
        float gridSize = 3;
        float dimSize = 1f / gridSize;
        for (int iX = 0; iX < gridSize; ++iX)
        {
            for (int iY = 0; iY < gridSize; ++iY)
            {
                for (int iZ = 0; iZ < gridSize; ++iZ)
                {
                    GameObject piece = Instantiate(CubeRand3in);
                    piece.transform.rotation = transform.rotation;
                    piece.GetComponent<Renderer>().material = GetComponent<Renderer>().material;
                    piece.transform.parent = transform;//não deletar
                    piece.transform.localScale = Vector3.one * dimSize;
                    // Cell centres are -1/3, 0 and 1/3. For example, iZ 0 gives 1/6 - 0.5 = -1/3.
                    float lsx = dimSize * 0.5f - 0.5f + iZ * dimSize;
                    float lsy = dimSize * 0.5f - 0.5f + iY * dimSize;
                    float lsz = dimSize * 0.5f - 0.5f + iX * dimSize;
                    piece.transform.localPosition = new Vector3(lsx, lsy, lsz);
                }
            }
        }
        // ToList snapshots the children, because unparenting them while iterating the transform
        // would change the collection being looped. Pieces are freed into the world and chunks
        // named "Cube" are destroyed.
        foreach (Transform child in transform.Cast<Transform>().ToList())
        {
            if (child.gameObject.name == "Cube")
            { Destroy(child.gameObject); } child.transform.parent = null;
        }
        Destroy(gameObject);
    }
    void ChangeDesign()
    {
        int cappedLevelUp = levelupteINT;
        if (levelupteINT > 4) { cappedLevelUp = 4; }
        // The bound is re-rolled on each pass. Its base is Range(0, 3) plus two per level-up,
        // capped at 4 level-ups.
        for (int i = 0; i < UnityEngine.Random.Range(0, 3) + cappedLevelUp * 2; i++)
        {
            GameObject chunk = Instantiate(CubeRand2in);
            // The "Cube" name lets Podmena_Cuba find and remove these chunks.
            chunk.name = "Cube";
            chunk.transform.rotation = transform.rotation;
            float sizeFactor = UnityEngine.Random.Range(0.1f, 0.5f);
            // Scale is set in world terms before parenting. Since parenting keeps world scale, the
            // local scale ends up about (sizeFactor, sizeFactor, 0.3 to 0.7) of the block.
            chunk.transform.localScale = new Vector3(transform.localScale.x * sizeFactor, transform.localScale.y * sizeFactor, transform.localScale.z * UnityEngine.Random.Range(0.3f, 0.7f));
            chunk.transform.parent = transform;
            // The range shrinks with chunk size to keep chunks on the face. A local scale of 0.5
            // allows x within ±0.4.
            float faceOffset = UnityEngine.Random.Range(-0.8f + 0.8f * chunk.transform.localScale.x, 0.8f - 0.8f * chunk.transform.localScale.x);
            float offsetZ = UnityEngine.Random.Range(-0.49f + 0.49f * chunk.transform.localScale.z, 0.49f - 0.49f * chunk.transform.localScale.z);
            // Values 1 to 4 put the chunk on the top, bottom, +x or -x face.
            int face = UnityEngine.Random.Range(1, 5);
            if (face == 1) { chunkPosition = new Vector3(faceOffset, 0.5f, offsetZ); }
            if (face == 2) { chunkPosition = new Vector3(faceOffset, -0.5f, offsetZ); }
            if (face == 3) { chunkPosition = new Vector3(0.5f, faceOffset, offsetZ); }
            if (face == 4) { chunkPosition = new Vector3(-0.5f, faceOffset, offsetZ); }
            chunk.transform.localPosition = chunkPosition;
            chunk.GetComponent<Renderer>().material = matGzANar;
        }
    }
    /// <summary>
    /// Same face placement as ChangeDesign, but the uniform size is set in world units, so chunks
    /// don't stretch with the block. At level-up 3 they measure 0.4 to 1.1.
    /// </summary>
    void ChangeDesign1()
    {
        int cappedLevelUp = levelupteINT;
        if (levelupteINT > 4) { cappedLevelUp = 4; }
        for (int i = 0; i < UnityEngine.Random.Range(0, 3) + cappedLevelUp * 2; i++)
        {
            GameObject chunk = Instantiate(CubeRand2in);
            chunk.name = "Cube";
            chunk.transform.rotation = transform.rotation;
            if (levelupteINT < 10)
            {
                chunk.transform.localScale = Vector3.one * (UnityEngine.Random.Range(0.1f, 0.8f) + levelupteINT * 0.1f);
            }
            else
            {
                chunk.transform.localScale = Vector3.one * UnityEngine.Random.Range(1f, 1.8f);
            }
            chunk.transform.parent = transform;
            float faceOffset = UnityEngine.Random.Range(-0.5f, 0.5f);
            float offsetZ = UnityEngine.Random.Range(-0.5f + 0.5f * chunk.transform.localScale.z, 0.5f - 0.5f * chunk.transform.localScale.z);
            int face = UnityEngine.Random.Range(1, 5);
            if (face == 1) { chunkPosition = new Vector3(faceOffset, 0.5f, offsetZ); }
            if (face == 2) { chunkPosition = new Vector3(faceOffset, -0.5f, offsetZ); }
            if (face == 3) { chunkPosition = new Vector3(0.5f, faceOffset, offsetZ); }
            if (face == 4) { chunkPosition = new Vector3(-0.5f, faceOffset, offsetZ); }
            chunk.transform.localPosition = chunkPosition;
            chunk.GetComponent<Renderer>().material = matGzANar;
        }
    }
    void OnTriggerEnter(Collider other)
    {
       // The block is removed once it enters the trigger named PlayerCam.
       if (other.name == ("PlayerCam"))
       {
          Destroy(gameObject);
       }
    }
}
