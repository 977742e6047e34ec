/*
 * Each frame keeps this object distanceZ ahead of playerZ along z, leaving x and y unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Grid_Forward : MonoBehaviour 
{
	public GameObject playerZ;
	public float distanceZ;

	void  LateUpdate ()
	{
		transform.position = new Vector3 (transform.position.x,transform.position.y,playerZ.transform.position.z + distanceZ);
	}
}
