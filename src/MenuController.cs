/*
 * Drives the main menu. Panels are shown or hidden by toggling CanvasGroup alpha, interactivity
 * and raycast blocking, and three sliders read and set the volumes of the persistent audio
 * sources.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuController : MonoBehaviour
{
	public List<CanvasGroup> panels;
	public Slider musicSlider, sfxSlider, voiceSlider;

	/// <summary>
	/// The sliders start at the current volumes, so reopening the menu keeps earlier settings.
	/// </summary>
	void Start(){
		this.musicSlider.value = AudioController.Singleton.music.volume;
		this.sfxSlider.value = AudioController.Singleton.sfx.volume;
		this.voiceSlider.value = AudioController.Singleton.voice.volume;
	}

	public void ShowPanel(CanvasGroup p_group){
		p_group.alpha = 1;
		p_group.interactable = true;
		p_group.blocksRaycasts = true;
	}

	public void HidePanel(CanvasGroup p_group){
		p_group.alpha = 0;
		p_group.interactable = false;
		p_group.blocksRaycasts = false;
	}


	/// <summary>
	/// p_id indexes panels, and all panels are hidden first so only that one is visible.
	/// </summary>
	public void SelectMenu (int p_id)
	{
		for(int i=0; i<panels.Count; i++){
		HidePanel(panels[i]);
		}

		ShowPanel(panels[p_id]);

	}
	


	public void BeginGame(){
		SceneManager.LoadScene(1);
	}

	public void Quit(){
		Application.Quit();
	}
    
    public void VolMusic()
    {
        AudioController.Singleton.music.volume = this.musicSlider.value;
    }
    
    public void volSfx()
    {
        AudioController.Singleton.sfx.volume = this.sfxSlider.value;
    }
    
    public void volVoice()
    {
        AudioController.Singleton.voice.volume = this.voiceSlider.value;
    }

}
