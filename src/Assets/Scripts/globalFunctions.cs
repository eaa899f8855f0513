/*
 * Button handlers and shared flags for menus, pause screens and controls. Classic scenes use the
 * Canvas, PauseCanvas, SettingsCanvas and BtnCtrlCanvas objects, while OneGap scenes use the
 * ...One variants. Handlers find these objects by name with GameObject.Find, so they must exist in
 * the loaded scene. Pausing sets Time.timeScale to 0 and mutes the AudioListener; resuming
 * restores 1 and unmutes only when the "Audio" preference is 1. movescript reads the static
 * pointer flags and accelerator mode every frame, and garageFunctions.selectCar loads the "level"
 * string chosen here.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class globalFunctions : MonoBehaviour
{
    public GameObject car;
    [NonSerialized]
    public static bool timer;
    /// <summary>
    /// These static slots hold only the canvas looked up by the most recent handler call; each
    /// handler overwrites them.
    /// </summary>
    [NonSerialized]
    public static Canvas canvas;
    [NonSerialized]
    public static Canvas canvas1;
    [NonSerialized]
    public static Canvas canvas2;
    /// <summary>
    /// Hold-to-steer flag set by the pointer down/up handlers and polled by movescript.Update every
    /// frame.
    /// </summary>
    [NonSerialized]
    public static bool pointerRight;
    [NonSerialized]
    public static bool pointerLeft;
    public GameObject pointerPress;
    /// <summary>
    /// Cached control mode, where true means tilt steering; accString refreshes it from the
    /// "control" preference.
    /// </summary>
    [NonSerialized]
    public static bool accelerator;
    [NonSerialized]
    public static bool acceleratorOne;
    [NonSerialized]
    public static object controls;
    public Toggle sound;
    public Toggle soundOne;
    [NonSerialized]
    public static AudioClip engineSound;

    /// <summary>
    /// Records which game mode to start, then opens the Garage scene, where selectCar loads the
    /// scene of that name.
    /// </summary>
    public virtual void playClassic()
    {
        PlayerPrefs.SetString("level", "Classic");
        Application.LoadLevel("Garage");
    }

    public static void pauseGame()
    {
        // Works in either mode by trying the Classic pause canvas first and falling back to the
        // OneGap one.
        canvas = (GameObject.Find("PauseCanvas") ?? GameObject.Find("PauseCanvasOne")).GetComponent<Canvas>();
        canvas.enabled = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public virtual void resumeButton()
    {
        // Time restarts before the audio check, so a player with audio off resumes unpaused but
        // silent.
        Time.timeScale = 1f;
        canvas = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
        canvas.enabled = false;
        canvas1 = GameObject.Find("Canvas").GetComponent<Canvas>();
        canvas1.enabled = true;
        int audio = PlayerPrefs.GetInt("Audio");
        if ((audio == 1))
        {
            AudioListener.volume = 1f;
        }
    }

    public virtual void pauseButton()
    {
        Time.timeScale = 0;
        canvas = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
        canvas.enabled = true;
        AudioListener.volume = 0;
        canvas1 = GameObject.Find("Canvas").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public virtual void pauseOneGap()
    {
        Time.timeScale = 0;
        canvas = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
        canvas.enabled = true;
        AudioListener.volume = 0;
        canvas1 = GameObject.Find("CanvasPauseButton").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public virtual void resumeOneGap()
    {
        Time.timeScale = 1f;
        int audio = PlayerPrefs.GetInt("Audio");
        if ((audio == 1))
        {
            AudioListener.volume = 1f;
        }
        canvas = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
        canvas.enabled = false;
        canvas1 = GameObject.Find("CanvasPauseButton").GetComponent<Canvas>();
        canvas1.enabled = true;
    }

    public virtual void backOneGap()
    {
        // Time stays frozen because this returns from settings to the still-open pause menu.
        Time.timeScale = 0;
        canvas = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
        canvas.enabled = true;
        canvas1 = GameObject.Find("SettingsCanvasOne").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public virtual void settingsOneGap()
    {
        Time.timeScale = 0;
        canvas = GameObject.Find("SettingsCanvasOne").GetComponent<Canvas>();
        canvas.enabled = true;
        canvas1 = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public virtual void settingsButton()
    {
        Time.timeScale = 0;
        canvas = GameObject.Find("SettingsCanvas").GetComponent<Canvas>();
        canvas.enabled = true;
        canvas1 = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public static void onResume()
    {
        Time.timeScale = 1f;
    }

    public virtual void playOneGap()
    {
        PlayerPrefs.SetString("level", "OneGap");
        Application.LoadLevel("Garage");
    }

    public virtual void quitGame()
    {
        Application.Quit();
    }

    public virtual void leftPress()
    {
        // The step is turnspeedCof/30 units scaled to a 60 fps frame; turnspeedCof 3 at 60 fps
        // gives 0.1 units to the left.
        float move = (-garage.turnspeedCof  / 30) * Time.deltaTime * 60;
        car.transform.Translate(move, 0, 0);
    }

    public virtual void rightPress()
    {
        float move = (garage.turnspeedCof  / 30) * Time.deltaTime * 60;
        car.transform.Translate(move, 0, 0);
    }

    public static void controlCanvas()
    {
        string control = PlayerPrefs.GetString("control");
        canvas = GameObject.Find("BtnCtrlCanvas").GetComponent<Canvas>();
        // Any other value, such as a missing preference, leaves the canvas as it was.
        if ((control == "buttons"))
        {
            canvas.enabled = true;
        }
        if ((control == "accelerator"))
        {
            canvas.enabled = false;
        }
    }

    public static void controlCanvasOne()
    {
        controls = PlayerPrefs.GetString("control");
        canvas = GameObject.Find("BtnCtrlCanvasOne").GetComponent<Canvas>();
        if ((RuntimeServices.EqualityOperator(controls, "buttons")))
        {
            canvas.enabled = true;
        }
        if ((RuntimeServices.EqualityOperator(controls, "accelerator")))
        {
            canvas.enabled = false;
        }
    }

    /// <summary>
    /// Flips the mode and saves it, then flips the on-screen button canvas. PauseCanvas is shown in
    /// both branches, so this always returns from settings to the pause menu with time still
    /// frozen.
    /// </summary>
    public virtual void controlButton()
    {
        Time.timeScale = 0;
        if (accelerator == false)
        {
            accelerator = true;
            PlayerPrefs.SetString("control", "accelerator");
        }
        else if ((accelerator == true))
        {
            accelerator = false;
            PlayerPrefs.SetString("control", "buttons");
        }
        canvas = GameObject.Find("BtnCtrlCanvas").GetComponent<Canvas>();
        if ((canvas.enabled == false))
        {
            canvas.enabled = true;
            canvas2 = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
            canvas2.enabled = true;
        }
        else
        {
            canvas.enabled = false;
            canvas2 = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
            canvas2.enabled = true;
        }
        canvas1 = GameObject.Find("SettingsCanvas").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    public virtual void controlButtonOneGap()
    {
        Time.timeScale = 0;
        if (accelerator == false)
        {
            accelerator = true;
            PlayerPrefs.SetString("control", "accelerator");
        }
        if ((accelerator == true))
        {
            accelerator = false;
            PlayerPrefs.SetString("control", "buttons");
        }
        // The stored "control" value is finally decided here from the button canvas. A hidden
        // canvas sets "buttons" and is shown; a visible one sets "accelerator", is hidden and sets
        // acceleratorOne.
        canvas = GameObject.Find("BtnCtrlCanvasOne").GetComponent<Canvas>();
        if ((canvas.enabled == false))
        {
            PlayerPrefs.SetString("control", "buttons");
            canvas.enabled = true;
            canvas2 = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
            canvas2.enabled = true;
        }
        else
        {
            PlayerPrefs.SetString("control", "accelerator");
            acceleratorOne = true;
            canvas.enabled = false;
            canvas2 = GameObject.Find("PauseCanvasOne").GetComponent<Canvas>();
            canvas2.enabled = true;
        }
        canvas1 = GameObject.Find("SettingsCanvasOne").GetComponent<Canvas>();
        canvas1.enabled = false;
    }

    /// <summary>
    /// Syncs accelerator from the "control" preference and returns it. Any other stored value
    /// returns the previous cached mode. movescript calls this every frame to choose tilt steering.
    /// </summary>
    public static bool accString()
    {
        string control = PlayerPrefs.GetString("control");
        if ((control == "accelerator"))
        {
            accelerator = true;
        }
        if ((control == "buttons"))
        {
            accelerator = false;
        }
        return accelerator;
    }

    public virtual void onPointerDownLeft()
    {
        pointerLeft = true;
    }

    public virtual void onPointerUpLeft()
    {
        pointerLeft = false;
    }

    public virtual void onPointerDownRight()
    {
        pointerRight = true;
    }

    public virtual void onPointerUpRight()
    {
        pointerRight = false;
    }

    /// <summary>
    /// Halves game speed. koha starts at 5, and only a negative koha puts the time scale straight
    /// back to 1.
    /// </summary>
    public virtual void adrenaline()
    {
        timer = true;
        Debug.Log(timer);
        Time.timeScale = 0.5f;
        Debug.Log(movescript.koha);
        if (!(movescript.koha >= 0))
        {
            Time.timeScale = 1f;
        }
    }

    public virtual void toggleAudio()
    {
        int audio = PlayerPrefs.GetInt("Audio");
        // Any nonzero stored value counts as on, so a 1 or any other number switches audio off.
        if ((audio == 0))
        {
            PlayerPrefs.SetInt("Audio", 1);
            AudioListener.volume = 1;
            Debug.Log("Ka ze");
        }
        else
        {
            PlayerPrefs.SetInt("Audio", 0);
            AudioListener.volume = 0;
            Debug.Log("Ska ze");
        }
    }

    public virtual void audioButton()
    {
        // Unlike toggleAudio, a stored value other than 0 or 1 leaves both the preference and the
        // volume unchanged.
        if ((PlayerPrefs.GetInt("Audio") == 0))
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Audio", 1);
        }
        else if ((PlayerPrefs.GetInt("Audio") == 1))
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("Audio", 0);
        }
    }

    public virtual void audioButtonOne()
    {
        if ((PlayerPrefs.GetInt("Audio") == 0))
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Audio", 1);
        }
        else if ((PlayerPrefs.GetInt("Audio") == 1))
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("Audio", 0);
        }
    }

    public virtual void clearData()
    {
        // Wipes every preference, including Bank, every CarStatus unlock, the selected car and the
        // audio and control settings.
        PlayerPrefs.DeleteAll();
    }

    public virtual void backButton()
    {
        // Time stays at 0 because this returns to the pause menu, not to play.
        Time.timeScale = 0;
        canvas = GameObject.Find("SettingsCanvas").GetComponent<Canvas>();
        canvas.enabled = false;
        canvas1 = GameObject.Find("PauseCanvas").GetComponent<Canvas>();
        canvas1.enabled = true;
    }
}
