/*
 * Shows a pause button and two modal windows. The pause window offers Restart, Menu and Resume.
 * The crash window offers Restart and Menu, and appears three seconds after the shared caiu flag
 * is set while flagConcluido is false. Pausing freezes time and pauses every playing audio source,
 * remembering them so Resume can play them again. Both windows reset the time scale before loading
 * a scene, and pick one of three menu scenes from the singleton's fase_actual.
 */
using UnityEngine;
using GlobalNameSpace;
using System.Collections.Generic;

public class PauseGame : MonoBehaviour {
	private GameObject levelx;
	/// <summary>
	/// Set per scene in the inspector and pushed into the shared singleton, where Restart and Menu
	/// read it.
	/// </summary>
	public int fase_actual;
	private Rect PauseRect;
	private Rect ResumeRect;

	private int largura_acc_button = 50;
	private int altura_acc_button = 50;
	
	private Event e;
	
	private bool pause;
	private bool resume;
	
	public Texture myGuiTexture;
	
	private GUIStyle myWindowStyle;
	private Font myFont;
	private GUIStyle myButtonStyle;
	private GUIStyle myButtonStyle2;
	private GUIStyle myLabelStyle;
	
	public MySingleton instSingleton = MySingleton.Instance;
	
	private AudioSource[] allAudioSources;
	private HashSet<AudioSource> audio_em_pausa = new HashSet<AudioSource>();
	/// <summary>
	/// Time.time when the crash was first seen, used for the three-second delay before the crash
	/// window.
	/// </summary>
	private float caiu_agora;
	private bool do_it_once = false;
	
	void StopAllAudio() 
	{
		for (int i = 0; i < allAudioSources.Length; i++)
		{
			// Paused, not stopped, and remembered, so that Resume plays on what was playing.
			if (allAudioSources[i].isPlaying) {
				audio_em_pausa.Add(allAudioSources[i]);
			}
			allAudioSources[i].Pause();
		}
	}
	
	void Awake()
	{
		// Set in Awake so the singleton holds this scene's fase_actual before any Start runs.
		instSingleton.fase_actual = fase_actual;
		// Only sources that exist when the scene wakes are collected, so StopAllAudio never pauses
		// ones created later.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	
	void OnEnable()
	{
	}
	
	void Start () 
	{
		// Position scales from a 1024x768 layout, so 10 becomes 20 on a 2048x1536 screen, while
		// the 50x50 size stays fixed.
		PauseRect = new Rect(propx(10), propy(10), largura_acc_button, altura_acc_button);
		
		
		instSingleton.fase_actual = fase_actual; 
		levelx = GameObject.Find("LevelX");
		// Needs an object named LevelX with a TextMesh in the scene, or this throws.
		levelx.GetComponent<TextMesh>().text = "Level " + instSingleton.fase_actual;
		
	}
	
	float propx(float value)
	{
		return value * (Screen.width/1024f);
	}
	
	float propy(float value)
	{
		return value * (Screen.height/768f);
	}
	
	/// <summary>
	/// Window body, run by GUI.Window on each OnGUI pass while pause is true, so freezing time and
	/// pausing audio repeat every pass until Resume.
	/// </summary>
	void ShowGUIpause(int windowID)
	{
		Time.timeScale = 0.0f;
		StopAllAudio();
		
		myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
		
		myButtonStyle = new GUIStyle(GUI.skin.button);
		myButtonStyle.fontSize = 30;
		myButtonStyle.font = this.myFont;
		
		myLabelStyle = new GUIStyle();
		myLabelStyle.fontSize = 30;
		myLabelStyle.font = this.myFont;
		
		int meio_da_janela_x = 60;
		int button_larg_x = 200;
		int button_larg_y = 100;
		int button_posy = 50;
		
		if (GUI.Button(new Rect(meio_da_janela_x+70, button_posy, button_larg_x, button_larg_y), "Restart", myButtonStyle)) {
			instSingleton.flagConcluido = false;
			// The time scale is not reset by a scene load, so the next scene would start frozen.
			Time.timeScale = 1.0f;
			Application.LoadLevel(instSingleton.fase_actual);
		}
		
		//Menu
		if (GUI.Button(new Rect(meio_da_janela_x+button_larg_x+110, button_posy, button_larg_x, button_larg_y), "Menu", myButtonStyle)) {
			instSingleton.flagConcluido = false;
			Time.timeScale = 1.0f;
			// fase_actual 1–10 goes to scene 31, 11–20 to 32 and 21–30 to 33; any other value
			// resets time but loads nothing.
			if(instSingleton.fase_actual >=1 && instSingleton.fase_actual <=10 ){
			Application.LoadLevel(31);
			}
			if(instSingleton.fase_actual >=11 && instSingleton.fase_actual <=20 ){
			Application.LoadLevel(32);
			}
			if(instSingleton.fase_actual >=21 && instSingleton.fase_actual <=30){
			Application.LoadLevel(33);
			}
		}
		
		//Resume
		if (GUI.Button(new Rect(meio_da_janela_x+button_larg_x+340, button_posy, button_larg_x, button_larg_y), "Resume", myButtonStyle)) {
			Time.timeScale = 1.0f;
			// Clearing pause stops OnGUI from drawing this window from the next pass on.
			pause = false;
			foreach (AudioSource som in audio_em_pausa) {
				som.Play();
			}
			audio_em_pausa.Clear();
		}
	}
	
	void ShowGUIcrash(int windowID)
	{
		// Slows play to quarter speed behind the crash window; there is no Resume here, only
		// Restart or Menu.
		Time.timeScale = 0.25f;
		myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
		
		myButtonStyle = new GUIStyle(GUI.skin.button);
		myButtonStyle.fontSize = 30;
		myButtonStyle.font = this.myFont;
		
		myLabelStyle = new GUIStyle();
		myLabelStyle.fontSize = 30;
		myLabelStyle.font = this.myFont;
		
		int meio_da_janela_x = 60;
		int button_larg_x = 200;
		int button_larg_y = 100;
		int button_posy = 50;
		
		if (GUI.Button(new Rect(meio_da_janela_x+70, button_posy, button_larg_x, button_larg_y), "Restart", myButtonStyle)) {
			instSingleton.flagConcluido = false;
			Time.timeScale = 1.0f;
			Application.LoadLevel(instSingleton.fase_actual);
		}
		
		//Menu
		if (GUI.Button(new Rect(meio_da_janela_x+button_larg_x+340, button_posy, button_larg_x, button_larg_y), "Menu", myButtonStyle)) {
			instSingleton.flagConcluido = false;
			Time.timeScale = 1.0f;
			if(instSingleton.fase_actual >=1 && instSingleton.fase_actual <=10 ){
			Application.LoadLevel(31);
			}
			if(instSingleton.fase_actual >=11 && instSingleton.fase_actual <=20 ){
			Application.LoadLevel(32);
			}
			if(instSingleton.fase_actual >=21 && instSingleton.fase_actual <=30){
			Application.LoadLevel(33);
			}
		}				
	}
	
	void OnGUI() {

			e = Event.current;

			if(pause)
			{
				Time.timeScale = 0.0f;
				myWindowStyle = new GUIStyle(GUI.skin.window);
				myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
				
				myWindowStyle.fontSize = 30;
				myWindowStyle.font = this.myFont;
				
				int largura_janela = 950;
				int comprimento_janela= 180;
				int pos_y_janela = 50;
				
				// Centered horizontally, 950x180, and pushed 50 down: on a 1024x768 screen its
				// corner is (37, 344).
				Rect windowRect = new Rect((Screen.width/2) - (largura_janela/2),(Screen.height/2) - (comprimento_janela/2)+pos_y_janela, largura_janela, comprimento_janela);//Comprimento e largura da janela
			 	GUI.Window(0, windowRect, ShowGUIpause, " - Game Paused - ", myWindowStyle);
			
			}
			
			if(resume)
			{	
				Time.timeScale = 1.0f;
			}
			if(!instSingleton.flagConcluido && instSingleton.caiu)
			{	
					// The crash time is recorded once, so the three-second wait counts from the
					// first pass that saw the fall.
					if (do_it_once == false)
					{
						caiu_agora = Time.time;
						do_it_once = true;
					}
					if(Time.time - caiu_agora  > 3f)
					{
						myWindowStyle = new GUIStyle(GUI.skin.window);
						myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
					
						myWindowStyle.fontSize = 30;
						myWindowStyle.font = this.myFont;
					
						int largura_janela = 950;
						int comprimento_janela= 180;
						int pos_y_janela = 50;
					
						Rect windowRect = new Rect((Screen.width/2) - (largura_janela/2),(Screen.height/2) -(comprimento_janela/2)+pos_y_janela, largura_janela, comprimento_janela);//Comprimento e largura da janela
			 			GUI.Window(0, windowRect, ShowGUIcrash, " - You crashed - ", myWindowStyle);
					}
			}
			
			// Pause starts on mouse-down inside the button, read from the raw event; the
			// GUI.Button below only logs the release.
			if (e.type == EventType.mouseDown && PauseRect.Contains(Event.current.mousePosition)) {
          		Debug.Log("Mouse Down - Pause");
				pause = true;
			}
			
			if (GUI.Button(PauseRect, "Pause")) {
				Debug.Log("Mouse Up - Pause");
			}
	}
}
