/*
 * Builds one track section: at start it picks a random spin direction and a child count, then
 * spawns child cubes one every 0.03 s at random spots on four faces of itself. It spins around z
 * each physics step. When the object named PlayerBody enters it spawns the next section ahead, and
 * when it leaves it destroys this one. The child count grows through GlVAR.dobavitcuba, which
 * every section shares and the player script resets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class Gen_Z_Project_2X : MonoBehaviour
{
	public GameObject GenZIn3;
	public GameObject GenZPrj2;

    private GameObject 			childObj;
    private int 				sideIndex;
	private int 				spareCount;
	private float 				childScale;
    private Vector3 			childPosition;
	private float 				rotationSpeed;
	private int 				childCount;
    private int 				qtGraph; 

    /// <summary>
    /// Base child count: 10 for high graphics, 7 in the listed scenes on low graphics, 9 otherwise.
    /// </summary>
    private void Awake()
    {
		if (PlayerPrefs.GetInt ("GraphicsCh")== 0) {
			qtGraph = 10;
		} else if (SceneManager.GetActiveScene ().name == "main" || SceneManager.GetActiveScene ().name == "main_wb" || SceneManager.GetActiveScene ().name == "main_color" ||
			SceneManager.GetActiveScene ().name == "menu" || SceneManager.GetActiveScene ().name == "menu_wb" || SceneManager.GetActiveScene ().name == "menu_color") {
			qtGraph = 7;
		} else {
			qtGraph = 9;
		}
    }

    private void Start()
    {
		// Range(1, 3) gives 1 or 2, so either spin direction is equally likely, with a size of 10
		// to 20.
		if (Random.Range (1, 3) == 1) {
			rotationSpeed = Random.Range (10f, 20f);
		} else {
			rotationSpeed = Random.Range (-10f, -20f);
		}

		// The first 8 sections each add one child: with a base of 10 the first has 11, the eighth
		// 18, and later ones 17.
		if (GlVAR.dobavitcuba < 8) {
			GlVAR.dobavitcuba++;
			childCount = qtGraph + GlVAR.dobavitcuba;
		} else {
			childCount = qtGraph + 7;
		}

        StartCoroutine(SpawnChildren());
    }

    private IEnumerator SpawnChildren()
    {
        for (int i = 0; i < childCount; ++i)
        {
            yield return new WaitForSeconds(0.03f);
            childObj = Instantiate(GenZIn3);
            childObj.transform.parent = transform;

			childScale = Random.Range(0.2f, 0.4f);
			childObj.transform.localScale = Vector3.one * childScale;

			// The offset range narrows as the cube grows: scale 0.2 gives ±0.4 after the 0.1
			// factor, scale 0.4 gives ±0.3.
			int spread = 5;
			float offsetA = Random.Range (-spread + spread * childScale, spread - spread * childScale);
			float offsetB = Random.Range (-spread + spread * childScale, spread - spread * childScale);
            // Range(1, 5) gives 1 to 4: the top, bottom, +x or −x face at ±0.5 local units.
            sideIndex = Random.Range(1, 5);

			if (sideIndex == 1) {
				childPosition = new Vector3 (offsetA * 0.1f, 0.5f, offsetB * 0.1f);
			}
			if (sideIndex == 2) {
				childPosition = new Vector3 (offsetA * 0.1f, -0.5f, offsetB * 0.1f);
			}
			if (sideIndex == 3) {
				childPosition = new Vector3 (0.5f, offsetA * 0.1f, offsetB * 0.1f);
			}
			if (sideIndex == 4) {
				childPosition = new Vector3 (-0.5f, offsetA * 0.1f, offsetB * 0.1f);
			}

			childObj.transform.localPosition = childPosition;
        }
    }

	private void FixedUpdate ()
	{
		// Speed 15 turns the section 0.06 degrees per physics step.
		transform.Rotate (Vector3.forward * rotationSpeed * 0.004f);
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerBody")
        {
            // The next section goes 1200 units ahead in the listed scenes, 800 elsewhere, at the
            // same x and y.
            GameObject nextSection = Instantiate(GenZPrj2);
            if (SceneManager.GetActiveScene().name == "main" || SceneManager.GetActiveScene().name == "main_wb" || SceneManager.GetActiveScene().name == "main_color" ||
                SceneManager.GetActiveScene().name == "menu" || SceneManager.GetActiveScene().name == "menu_wb" || SceneManager.GetActiveScene().name == "menu_color") {
                nextSection.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1200f);
            } else {
                nextSection.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 800f);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.name == "PlayerBody")
        {
			if (SceneManager.GetActiveScene ().name == "main" || SceneManager.GetActiveScene ().name == "main_wb" || SceneManager.GetActiveScene().name == "main_color" ||
				SceneManager.GetActiveScene().name == "menu" || SceneManager.GetActiveScene().name == "menu_wb" || SceneManager.GetActiveScene().name == "menu_color") {
				// Destroyed at once in the listed scenes; elsewhere after 240 seconds.
				Destroy (gameObject);
			} else {
				Destroy (gameObject, 240);
			}
        }
    }
}
