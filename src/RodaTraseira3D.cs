/*
 * Drives the rear wheel's hinge motor and the frame's lean from on-screen buttons, multitouch and
 * the A and D keys, and plays engine sound by speed. Each OnGUI pass reads the touches first. It
 * then ramps the motor target by bike type and handles the mouse-driven GUI buttons. Finally it
 * applies the leans. These steps share the acelerando, travando and lean flags. Update copies
 * acelerando into the shared singleton, where Pedais3D reads it. A bottom banner is requested in
 * Start and destroyed in OnDestroy.
 */
using UnityEngine;
using System;
using GlobalNameSpace;
using GoogleMobileAds.Api;

public class RodaTraseira3D : MonoBehaviour {
	
	private GameObject roda_dian_3D;
	private GameObject quadro_bike_3D;
	protected static bool ok_was_pressed = false;
	protected static bool popup_tenteoutravez = false;
	
	private int largura_acc_button = 120;
	private int altura_acc_button = 100;
	
	private Rect AccRect;
	private Rect BreakRect;
	private HingeJoint hinge;
	private HingeJoint hinge_dian;
	private JointMotor my_motor;
	private bool acelerando = false;
	private bool travando = false;
	
	private Event e;
	
	private Rect ForwardRect;
	private Rect BackwardRect;
	
	/// <summary>
	/// Degrees added per OnGUI pass while leaning; OnGUI runs once per GUI event, so it can run
	/// several times in one frame.
	/// </summary>
	private int rotateSpeed = 3;
	
	private bool lean_forward = false;
	private bool lean_backward = false;
	
	private Touch t;
	private Vector2 vec;
	// The finger that pressed Acc; its lift stops acceleration wherever it is.
	private int dedo_acc = -1;
	private BannerView bannerView;
	
	/// <summary>
	/// Makes the first acceleration call myLoadFromXML once for this component's lifetime.
	/// </summary>
	private bool do_it_once = true;
	
	public _GameSaveLoad_Handler instGameSave_handler = _GameSaveLoad_Handler.Instance;
	public MySingleton instSingleton = MySingleton.Instance;
	
	// One banner for the scene: a second request keeps it, and OnDestroy releases it.
	private void RequestBanner()
    {
        if (bannerView != null) {
            return;
        }
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
 
        // Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
	
	/// <summary>
	/// Straight-line distance between two points, e.g. (0,0) and (3,4) give 5.
	/// </summary>
	private static double Euclidean(Point p1, Point p2)
    {
        return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
    }
	
	float propx(float value)
	{
		return value * (Screen.width/1024);
	}
	
	float propy(float value)
	{
		return value * (Screen.height/768);
	}
	
	void Start () {
		
		 RequestBanner();
		
		roda_dian_3D = GameObject.Find("roda_dian_3D");
		quadro_bike_3D = GameObject.Find("quadro_bike_3D");
		hinge_dian = new HingeJoint();
		
		// Acc sits 150 px from the right edge and 125 from the bottom; Break is 110 px higher,
		// leaving a 10 px gap above Acc.
		AccRect = new Rect(Screen.width - 150,Screen.height - 125,largura_acc_button,altura_acc_button);
		
		BreakRect = new Rect(Screen.width - 150,Screen.height - 235,largura_acc_button,altura_acc_button);
		
		hinge = GetComponent<HingeJoint>();
		// A free-spinning motor aiming at zero and left off, so the wheel rolls freely until Acc
		// is pressed.
		my_motor = new JointMotor();
		my_motor.freeSpin = true;
		my_motor.targetVelocity = 0.0F;
		hinge.motor = my_motor;
		hinge.useMotor = false;
		
		// Bike 1 caps both wheels' spin at 65 rad/s, the other bikes at 10000 rad/s.
		if (instSingleton.bicicleta == 1) {
			rigidbody.maxAngularVelocity = 65;
			roda_dian_3D.rigidbody.maxAngularVelocity = 65;
		} else {
			rigidbody.maxAngularVelocity = 10000;
			roda_dian_3D.rigidbody.maxAngularVelocity = 10000;		
		}

		ForwardRect = new Rect(160,Screen.height - 125,largura_acc_button,altura_acc_button);
		BackwardRect = new Rect(20,Screen.height - 125,largura_acc_button,altura_acc_button);
		
		// Center of mass 2 units below the frame's local origin; leaning moves it to (±2, 2, 0),
		// and releasing a lean brings it back here.
		quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
		
		RequestBanner();
	}
	
	void FadeOutSound() {
		
				// Drops volume by 0.5 per second, so from the 0.5 set in Update it reaches zero
				// after about one second below speed 15.
				audio.volume -= 0.5f * Time.deltaTime;
	}
	
	void Update () {
		
		instSingleton.acelerando = acelerando;
		
		// Pressing D or A picks one lean and clears the other; releasing either key clears both.
		if(Input.GetKeyDown(KeyCode.D))
		{
			lean_forward = true;
			lean_backward = false;
		}
		
		if(Input.GetKeyDown(KeyCode.A))
		{
			lean_forward = false;
			lean_backward = true;
		}
		
		if(Input.GetKeyUp(KeyCode.D))
		{
			lean_forward = false;
			lean_backward = false;
		}
		
		if(Input.GetKeyUp(KeyCode.A))
		{
			lean_forward = false;
			lean_backward = false;
		}
		
		// Sound starts above speed 20 and fades below 15; between those speeds it is left as it
		// is.
		if (instSingleton.current_velocity > 20 && !audio.isPlaying)
		{
		audio.volume = 0.5f;
			audio.Play();
		}
				
		if (instSingleton.current_velocity < 15)
		{
			FadeOutSound();
		}
			
	}
	
	void OnGUI () {
		 e = Event.current;
		
		for (int i = 0 ; i < Input.touchCount ; i++) {
		   t = Input.GetTouch(i);
		   vec = t.position;
			// Touch y counts from the bottom and GUI rects from the top, so on a 768-high screen a
			// touch at y 700 tests as y 68.
			vec.y = Screen.height - vec.y;
			
			
		   // Only the first touch acts as mouse button 0, so a press is seen by its touch phase.
		   if (t.phase == TouchPhase.Began) {
			if (AccRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseDown Acc"); 
					dedo_acc = t.fingerId;
					// hinge.velocity is in degrees per second; the target jumps to 100 only if the
					// wheel is not already faster.
					if (hinge.velocity <= 100) {	
					my_motor.force = 1000.0f;
					my_motor.targetVelocity = 100;
					}
					hinge.useMotor = true;
					hinge.motor = my_motor;	
					acelerando = true;
					travando = false;
				}
			if (BreakRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseDown Break"); 	
					travando = true;
					acelerando = false;
				}
				
				// Lean presses are ignored while time is stopped, as it is under the pause window.
				if(Time.timeScale  != 0){	
					if (ForwardRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseDown Forward"); 		
					lean_forward = true;
					lean_backward = false;
					}
					if (BackwardRect.Contains(vec)) {	
					Debug.Log ("MultiTouch MouseDown Backward"); 	
					lean_backward = true;	
					lean_forward = false;
					}
				}
			}
			
			if (Input.GetMouseButtonUp(i)) {
			if (AccRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Acc"); 
					hinge.useMotor = false;
					acelerando = false;
				}
			if (BreakRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Break"); 	
					hinge.useMotor = false;
					acelerando = false;
					travando = false;
				}
				if(Time.timeScale != 0)
				{
				
			//teste de lean
				if (ForwardRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Forward"); 	
					// Release restores the resting center of mass and stops both leans.
					quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
					quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * 0 * -1, Space.World);
					lean_forward = false;
					lean_backward = false;
					}
				if (BackwardRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Backward"); 
					quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
					quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * 0 * -1, Space.World);
					lean_forward = false;
					lean_backward = false;
					}
				}
			}
			
		   if (t.phase == TouchPhase.Ended ) {
		   
		   if (AccRect.Contains(vec) || t.fingerId == dedo_acc) {
					Debug.Log ("MultiTouch MouseUP Acc"); 
					hinge.useMotor = false;
					acelerando = false;
				}
			if (BreakRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Break"); 	
					hinge.useMotor = false;
					acelerando = false;
					travando = false;
				}
				if(Time.timeScale != 0)
				{
				
			//teste de lean
				if (ForwardRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Forward"); 	
					quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
					quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * 0 * -1, Space.World);
					lean_forward = false;
					lean_backward = false;
					}
				if (BackwardRect.Contains(vec)) {
					Debug.Log ("MultiTouch MouseUP Backward"); 
					quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
					quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * 0 * -1, Space.World);
					lean_forward = false;
					lean_backward = false;
					}
				}
		   }
		}
		
		// While accelerating, each OnGUI pass raises the motor target by a per-bike step up to a
		// cap. Bike 1 adds 5 up to 1000 with force 1000, bike 2 adds 5 up to 2000, bike 3 adds 5
		// up to 2200, bike 4 adds 15 up to 5000, and any other bike adds 25 up to 3000. From 100,
		// bike 1 needs 180 passes to reach its cap.
		if (acelerando) {
			// Holding Acc thus overrides a slowed or stopped time scale, such as the pause or
			// crash window sets.
			Time.timeScale  = 1.0f;
			if(do_it_once == true){
			instGameSave_handler.myLoadFromXML();
			do_it_once = false;
			}
			if (instSingleton.bicicleta == 1) {
				if (my_motor.targetVelocity < 500*2)
					{
						my_motor.force = 1000.0f;
						my_motor.targetVelocity = my_motor.targetVelocity+5f;
						hinge.motor = my_motor;	
					}
			} else if (instSingleton.bicicleta == 2) {
					if (my_motor.targetVelocity < 1000*2)
					{
					my_motor.force = 2000.0f;
					my_motor.targetVelocity = my_motor.targetVelocity+5f;
					hinge.motor = my_motor;	
					}
			} else if (instSingleton.bicicleta == 3){
					if (my_motor.targetVelocity < 1100*2)
						{
							my_motor.force = 1500.0f;
							my_motor.targetVelocity = my_motor.targetVelocity+5f;
							hinge.motor = my_motor;	
						}
			} else if (instSingleton.bicicleta == 4) {
					if (my_motor.targetVelocity < 2500*2) {
						my_motor.force = 3000.0f;
						my_motor.targetVelocity = my_motor.targetVelocity+15f;
						hinge.motor = my_motor;	
					}
			} else {
					if (my_motor.targetVelocity < 1500*2) {
						my_motor.force = 15000.0f;
						my_motor.targetVelocity = my_motor.targetVelocity+25f;
						hinge.motor = my_motor;	
					}
			}
			
		}
		
			// Mouse presses are taken from the raw mouse-down event; GUI.Button only reports the
			// release, which ends acceleration.
			if (e.type == EventType.mouseDown && AccRect.Contains(Event.current.mousePosition)) {
				Debug.Log("Mouse Down - Acc");
				if (hinge.velocity <= 100) {	
					my_motor.force = 1000.0f;
					my_motor.targetVelocity = 100;
					}
				hinge.useMotor = true;
				hinge.motor = my_motor;	
				acelerando = true;
			}
			if (GUI.Button(AccRect, "Acc")) {
				Debug.Log("Mouse Up - Acc");
				hinge.useMotor = false;
				acelerando = false;
			}
			
			// Braking rewrites a zero target with force 1000 on every pass, holding the wheel
			// toward standstill until Break is released.
			if (travando && my_motor.targetVelocity >= 0) {	
				my_motor.force = 1000.0f;
				hinge.useMotor = true;
				my_motor.targetVelocity = 0;
				hinge.motor = my_motor;	
			}

			if (e.type == EventType.mouseDown && BreakRect.Contains(Event.current.mousePosition)) {
				Debug.Log("Mouse Down - Travar");
				travando = true;
			}
			if (GUI.Button(BreakRect, "Break")) {
				Debug.Log("Mouse Up - Travar");
				hinge.useMotor = false;
				travando = false;
			}
			
		if(Time.timeScale  != 0){
			if (lean_forward) {
					quadro_bike_3D.rigidbody.centerOfMass = new Vector3(2,2,0);
					// Turns the frame by rotateSpeed degrees around this wheel's forward axis in
					// world space, negative when leaning forward and positive when leaning
					// backward.
					quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * rotateSpeed * -1, Space.World);
			}
		
			if (e.type == EventType.mouseDown && ForwardRect.Contains(Event.current.mousePosition)) {
				Debug.Log("Mouse Down - Forward");
				lean_forward = true;
			}	
		}
			if (GUI.Button(ForwardRect, "Lean Forward")) {
				Debug.Log("Mouse Up - Forward");
				quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
				lean_forward = false;
				lean_backward = false;
			}
			
		if(Time.timeScale  != 0){
			if (lean_backward) {
				quadro_bike_3D.rigidbody.centerOfMass = new Vector3(-2,2,0);
				quadro_bike_3D.rigidbody.transform.Rotate(transform.forward * rotateSpeed, Space.World);
			}
			
			if (e.type == EventType.mouseDown && BackwardRect.Contains(Event.current.mousePosition)) {
				Debug.Log("Mouse Down - Backward");
				lean_backward = true;
			}	
		}
			if (GUI.Button(BackwardRect, "Lean Backward")) {	
				Debug.Log("Mouse Up - Backward");
				quadro_bike_3D.rigidbody.centerOfMass = new Vector3(0,-2,0);
				lean_backward = false;
				lean_forward = false;
			}
	}
	
	void OnDestroy()
	{
		// A scene left before Start ran has asked for no banner.
		if (bannerView != null) {
			bannerView.Destroy();
		}
	}

	void OnMouseDown()
	{
	}
	
	void OnMouseUp()
	{
	}
}
