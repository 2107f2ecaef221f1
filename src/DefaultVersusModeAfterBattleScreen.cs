using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Default versus mode after battle screen UI active script.
/// </summary>
public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen {
    public AudioClip onLoadSound;
    public AudioClip music;
    public AudioClip selectSound;
    public AudioClip cancelSound;
    public AudioClip moveCursorSound;
    /// <summary>
    /// The music and the entry sound share this delay.
    /// </summary>
    public float delayBeforePlayingMusic = 0.1f;
    public bool stopPreviousSoundEffectsOnLoad;

    public override void DoFixedUpdate() {
        // First, we call the parent's class method to run any UI Active code the user might have included in the base class.
        base.DoFixedUpdate();
        
        // Then, we run our own code
        // Check for navigation:
        this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
    }

    public override void OnShow() {
        base.OnShow();
        // Play the background music
        if (music != null) {
            UFE.DelayLocalAction(delegate {
                UFE.PlayMusic(music);
            }, delayBeforePlayingMusic);
        }

        // Stop any lingering sound effects
        if (stopPreviousSoundEffectsOnLoad) {
            // This runs immediately, before either delayed action fires.
            UFE.StopSounds();
        }
        // Play this screen onLoadSound
        if (onLoadSound != null) {
            // This reuses the music delay, so the entry sound starts after the StopSounds call
            // above and is not cut off by it.
            UFE.DelayLocalAction(delegate {
                UFE.PlaySound(onLoadSound);
            }, delayBeforePlayingMusic);
        }
    }
    
    // Use this for initialization
    void Start () {
        GBNHZshow.Instance.Show("battle");
    }
}
