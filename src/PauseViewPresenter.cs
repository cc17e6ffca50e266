/*
 * Runs the in-race pause panel. ShowPanel pauses through GameManager and GameMgr, sets
 * GameState.PAUSE and disables every AudioSource, and HidePanel re-enables them, restarts looping
 * ones and turns the engine sound back on. Execute handles the panel's buttons: it resumes,
 * reloads or leaves the scene, stores camera, control and volume choices in SetManager (applying
 * camera and control at once), or opens store, leaderboard and achievement pages. It plays a click
 * sound after any event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    private AudioSource[] audios;

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // A true payload leaves for the Garage scene. False shows the loading overlay and
                // an interstitial, then reloads the current scene.
                // Normal time is restored first because the false branch of LoadScene calls Load
                // through Invoke, which waits on scaled time; with a scale of 0 the reload would
                // never fire.
                Time.timeScale = 1;
                audios = FindObjectsOfType<AudioSource>();
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].enabled = true;
                }
                audios = null;
                // The engine source is switched off after the blanket re-enable, so it stays
                // silent through the load.
                GameMgr.Instance.playerCarController.engineSoundOn.enabled = false;
                LoadScene((bool) o);
                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.CameraChange:
                // The int picks the mode in SetCamera: 0 is TPS, 1 is FPS and 2 is WHEEL. Other
                // values are stored but leave the camera unchanged.
                SetManager.Instance.CameraPoint = (int) o;
                SetCamera();
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                SetController();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.Mute = !SetManager.Instance.Mute;
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Blur:
                SetManager.Instance.Blur = !SetManager.Instance.Blur;
                break;
            case ViewEvent.SoundVolueChange:
                // Volumes are only stored here. The music level reaches SoundManager when
                // HidePanel copies it into BGMVolume.
                SetManager.Instance.SoundVolume = (float) o;
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float) o;
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.highway.speed.fast.car.race");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.fast.racer.cars");
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.MaxLevel, 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.MaxLevel);
                break;
            default:
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }

    private void LoadScene(bool b)
    {
        if (b)
        {
            GameManager.ExitMenu();
            SceneManager.LoadScene("Garage");
           
        }
        else
        {
            ViewComponent.Load.SetActive(true);
            Ads.ads.showAdMobInterstitialOnly();
            Invoke("Load",1f);
        }
    }

 
    private void ResumeGame()
    {
        // HidePanel restores audio before the game panel returns. GamePause gets true here and
        // false in ShowPanel.
        HidePanel();
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
        GameMgr.Instance.GamePause(true);
    }

    #region Setting 设置UI
    public void SetController()
    {
        InputSystem.inputSystem.SwitchController(SetManager.Instance.ControlType);
    }

    public void SetCamera()
    {
        switch (SetManager.Instance.CameraPoint)
        {
            case 0:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.TPS;
                break;
            case 1:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.FPS;
                break;
            case 2:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.WHEEL;
                break;
        }

    }
    #endregion

    public override void ShowPanel()
    {
        GameManager.GamePause();
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        GameMgr.Instance.GamePause(false);
        SetController();
        // Sources are disabled, not paused, so their playback position is lost. HidePanel restarts
        // only looping sources, and interrupted one-shot clips stay silent.
        audios = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = false;
        }
    }

    public override void HidePanel()
    {
        base.HidePanel();
        SoundManager.Instance.BGMVolume = SetManager.Instance.MusicVolume;
        GameMgr.Instance.playerCarController.engineSoundOn.enabled = true;
        audios = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = true;
            if (audios[i].loop)
            {
               audios[i].Play();
            }
        }
        audios = null;
    }

    public void Load()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
