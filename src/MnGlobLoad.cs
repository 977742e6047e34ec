/*
 * Chooses the start menu from two saved preferences: DesignLevel picks the style (0 menu, 1
 * menu_wb, 2 menu_color) and Gamplay325D picks 3D at 0 or the _2d variant at 1. Unset keys read as
 * 0, so a first launch opens menu. The six conditions exclude one another, so at most one scene
 * loads; any other pair of values loads nothing and this scene stays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MnGlobLoad : MonoBehaviour {

    void Awake()
    {
        Screen.fullScreen = false;
    }

    void Start () {

        if (PlayerPrefs.GetInt("DesignLevel") == 0 && PlayerPrefs.GetInt("Gamplay325D") == 0)
        {
            SceneManager.LoadScene("menu");
        }

        if (PlayerPrefs.GetInt("DesignLevel") == 1 && PlayerPrefs.GetInt("Gamplay325D") == 0)
        {
            SceneManager.LoadScene("menu_wb");
        }

        if (PlayerPrefs.GetInt("DesignLevel") == 2 && PlayerPrefs.GetInt("Gamplay325D") == 0)
        {
            SceneManager.LoadScene("menu_color");
        }

        if (PlayerPrefs.GetInt("DesignLevel") == 0 && PlayerPrefs.GetInt("Gamplay325D") == 1)
        {
            SceneManager.LoadScene("menu_2d");
        }

        if (PlayerPrefs.GetInt("DesignLevel") == 1 && PlayerPrefs.GetInt("Gamplay325D") == 1)
        {
            SceneManager.LoadScene("menu_wb_2d");
        }

        if (PlayerPrefs.GetInt("DesignLevel") == 2 && PlayerPrefs.GetInt("Gamplay325D") == 1)
        {
            SceneManager.LoadScene("menu_color_2d");
        }
    }
}
