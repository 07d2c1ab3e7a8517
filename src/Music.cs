/*
 * Each frame, drives three audio sources from the game state string. The intro and theme play on
 * the menus, and the bird ambience plays around gameplay. Several branches take their volume from
 * Constants.Game.fadeTimer, so the sound follows the screen fades. A final check on pauseState
 * fades the birds out during a fade from the pause menu as well.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioSource AudioIntro;
    public AudioSource AudioTheme;
    public AudioSource AudioBirds;
    float mixerVolumeMusic = 0.8f;
    float mixerVolumeIntroMusic = 1.0f;
	float mixerVolumeBirds = 0.67f;

    void Update ()
    {
        switch (Constants.Game.state)
        {
        case "systemmenufadelevelselect":
        case "systemmenufadeplaygame":
        case "systemmenufadeexitgame":
        // The theme starts only if neither theme nor intro is playing. Its volume tracks fadeTimer
        // times 0.8, so fadeTimer 0.5 gives 0.4.
        if (AudioTheme.isPlaying == false && AudioIntro.isPlaying == false) {
        AudioTheme.Play();
        }
        AudioTheme.volume = Constants.Game.fadeTimer * mixerVolumeMusic;
        break;
        
        case "levelselectfadein":
        case "loading":
        case "quitgame":
        case "loadingtutorial":
        if (AudioTheme.isPlaying == true) {
        AudioTheme.Stop();
        }
        break;
        
        case "systemmenu":
        case "titlemenuactive":
        case "titlemenufadesystemmenu":
        // The theme waits for the intro to finish, so on the title menu it follows the intro
        // rather than overlapping it.
        if (AudioTheme.isPlaying == false && AudioIntro.isPlaying == false) {
        AudioTheme.volume = mixerVolumeMusic;
        AudioTheme.Play();
        }
        break;
        
        case "systemmenufadein":
        if (Constants.Game.fadeTimer < 2.0f && AudioTheme.isPlaying == false) {
        AudioTheme.volume = mixerVolumeMusic;
        AudioTheme.Play();
        }
        break;
        
        case "titlemenufadein":
        // The intro starts at full volume once fadeTimer is between 1 and 2 seconds.
        if (Constants.Game.fadeTimer < 2.0f && Constants.Game.fadeTimer > 1) {
        
        if (AudioIntro.isPlaying == false) {
        AudioIntro.volume = mixerVolumeIntroMusic;
        AudioIntro.Play();
        
        if (Constants.Game.fadeTimer < 1.0f && AudioIntro.isPlaying == false) {
        AudioTheme.Play();
        }
        }
        
      }
      break;
      
      case "fadetolevel":
      case "tutorialfadein":
      // The birds start silent. While fadeTimer runs from 2 down to 1, their volume is 1 minus
      // (fadeTimer − 1) × 0.67, so 1.5 gives about 0.665.
      if (AudioBirds.isPlaying == false) {
        AudioBirds.volume = 0.0f;
        AudioBirds.Play();
        }
        if (Constants.Game.fadeTimer > 1.0f && Constants.Game.fadeTimer < 2.0f) {  
        AudioBirds.volume = 1.0f - ((Constants.Game.fadeTimer-1.0f) * mixerVolumeBirds);
        }
      break;
      
      case "levelcomplete":
      case "gameover":
      case "tutorialfadeout":
      case "fadeplayingout":
      if (AudioBirds.isPlaying == false) {
        AudioBirds.Play();
        }
        // In the last second the birds fade to zero as fadeTimer times 0.67; at 0.5 the volume is
        // about 0.335.
        if (Constants.Game.fadeTimer < 1.0f) {  
        AudioBirds.volume = Constants.Game.fadeTimer * mixerVolumeBirds;
        }
      break;
      
      case "waitforscoreboard":
      case "systemmenuload":
      // Stopping the birds here means the next fade to a level starts them again from volume 0.
      if (AudioBirds.isPlaying == true) {
        AudioBirds.Stop();
        }
      break;
      
        }
      

      // Applies the same final-second fade when it is the pause state, not the game state, that is
      // fading out.
      if (Constants.Game.pauseState == "fadeplayingout" && Constants.Game.fadeTimer < 1.0f) {
        AudioBirds.volume = Constants.Game.fadeTimer * mixerVolumeBirds;
        }

    }

}
