/*
 * Runs the save-me countdown: Reset starts it, Update drains the bar each frame, and when time
 * runs out it ends the game and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSaveMeController : MonoBehaviour {
    public static PanelSaveMeController instance;
    public float _timeSaveMe = 5f;
    public float _timeCount;
    public Scrollbar _ScrollBar;
    public int _GemNumSaveMeCurrent = 1;

    GameController _GameController;
    UIManager _UIManager;
    bool _isShowSaveMe;

    void Awake () {
        PanelSaveMeController.instance = this;
    }

    void Start () {
        _GameController = GameController.instance;
        _UIManager = UIManager.instance;
    }


    public void Reset() {
        _ScrollBar.size = 1;
        _timeCount = Time.time;
        // Gems picked up this run are banked into both balances and then zeroed, so a second Reset
        // adds nothing more.
        Data._GemAll += Data._GemCurrent;
        Data._GemTotal += Data._GemCurrent;
        Data._GemCurrent = 0;
        _isShowSaveMe = true;
    }

    public void EndShowSaveMe() {
        _isShowSaveMe = false;
    }

    public void Pause(bool _isPause) {
        if(_isPause) {
            // Time.time and Time.deltaTime both stop at timeScale 0, so pausing freezes the
            // countdown and the bar.
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
    }

    void Update () {
        if(_isShowSaveMe) {
            if(Time.time - _timeCount < _timeSaveMe) {
                // Taking deltaTime/_timeSaveMe each frame empties the bar over about _timeSaveMe
                // seconds: with 5 seconds and 1/60 s frames, each frame removes 1/300.
                _ScrollBar.size -= Time.deltaTime/_timeSaveMe;
            } else {
                _GemNumSaveMeCurrent = 1;
               _GameController.OverGame();
               EndShowSaveMe();
               _UIManager.HidePaneSaveMe();
            }
        }
    }
}
