/*
 * Static fields shared across scenes; the menu resets dobavitcuba to zero.
 */
using UnityEngine;

[SerializeField]

public static class GlVAR  {
	
	public static int scoretemp, leveltemp, leveluptemp;
	public static float masscube;

    public static int podmenacuba;
    public static int dobavitcuba;
}
