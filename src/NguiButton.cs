/*
 * Maps a press on a named UI object to a game action: OnPress logs every press and release, and
 * ButtonType acts only on the press-down, choosing the action by the object's own name.
 */
using UnityEngine;
public class NguiButton : MonoBehaviour
{
    enum CLICKTYPE
    {
        PRESSTRUE,
        PRESSFALSE,
        CLICK
    }
    private void Start()
    {
    }

    private void Update()
    {

    }

    /// <summary>
    /// The flag is true on press down and false on release; both are logged.
    /// </summary>
    private void OnPress(bool pressed)
    {
        Debug.Log("OnPress       : " + gameObject.name + ", Flag : " + pressed);
        if (pressed)
        {
            ButtonType(gameObject.name, CLICKTYPE.PRESSTRUE);
        }
        else
        {
            ButtonType(gameObject.name, CLICKTYPE.PRESSFALSE);
        }
    }

    private void ButtonType(string sName, CLICKTYPE eType = CLICKTYPE.PRESSTRUE)
    {
        // Release and CLICK events end here, so actions fire as soon as the object is pressed.
        if (eType != CLICKTYPE.PRESSTRUE)
        {
            return;
        }
        // Names are matched exactly; an unlisted name does nothing, and several names share one
        // action, such as the retry and menu buttons from different screens.
        switch (sName)
        {
            // Opens an external web page.
            case "02_Facebook":
                {
                    Application.OpenURL("http://www.facebook.com/samplegamepage");
                    break;
                }
            // The remaining cases forward to the shared MainGUI or GameController instances, which
            // must exist by the time a button is pressed.
            case "01_MainBG":
                {
                    MainGUI.instance.ClickedStart();
                    break;
                }
            case "05_MoreBtn":
                {
                    MainGUI.instance.ClickedMore();
                    break;
                }
            case "10_StageMenuBack":
                {
                    MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
                    break;
                }
            case "13_StageTopGarage":
                {
                    MainGUI.instance.SetMode(MainGUI.GUIMode.GARAGE);
                    break;
                }
            case "GamePlayReadySkip":
                {
                    // This name only prints a message.
                    print("Click skip");
                    break;
                }
            case "23_GamePlayCameraZoom":
                {
                    MainGUI.instance.ZoomMove();
                    break;
                }
            case "24_GamePlayCameraDefult":
                {
                    MainGUI.instance.ResetCamera();
                    break;
                }
            // Pause and the pause screen's play button both call the same resume method.
            case "29_GamePlayPause":
            case "38_GamePausePlay":
                {
                    MainGUI.instance.ClickGamePlayResume();
                    break;
                }
            case "39_GamePauseRetry":
            case "58_GameFailRetry":
                {
                    GameController.instance.Retry();
                    break;
                }
            case "46_GameSuccessNext":
                {
                    GameController.instance.NextLevel();
                    break;
                }
            case "47_GameSuccessMenu":
            case "59_GameFailMenu":
            case "40_GamePauseMenu":
                {
                    GameController.instance.LoadMain();
                    break;
                }
            case "73_GarageOK":
                {
                    MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
                    break;
                }
        }
    }
}
