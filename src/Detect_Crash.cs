using UnityEngine;
using GlobalNameSpace; // Specifies that this is the name space in use!

/// <summary>
/// Plays a scrape sound on light hits. On a hard hit it sets caiu and destroys joints so the rider
/// comes off the bike.
/// </summary>
public class Detect_Crash : MonoBehaviour {
	
	
	// The bike parts, there are more its just that we dont mind.
	//----------------------------------Crash related-------------------------
	GameObject h_corpo_3D; // Important for crash detection
	GameObject roda_traseira; // Important for crash detection
	GameObject roda_dianteira; // Important for crash detection
	GameObject h_braco2_mao_3D; // Important for crash detection
	GameObject h_pedais_3D; // Important for crash detection
	GameObject quadro_bike_3D;
	HingeJoint hinge; // Important for crash detection
	HingeJoint cabeca_hinge; // Important for crash detection
	public MySingleton instSingleton = MySingleton.Instance; // Use the same instance in order to acess the objects

	bool tocar_so_uma_parte = false;  // to make sure he does not replay the scratch audio every time he hits an obstacle.
	bool caiu = false;
	int break_limiar = 10;

	// Use this for initialization
	void Start () {
		//----------------------------------Crash related-------------------------
		/* Setting up all the pieces of the sceleton - to be use in several functions*/
		h_corpo_3D = GameObject.Find ("h_corpo_3D"); 
		roda_traseira = GameObject.Find ("roda_tras_3D"); 
		roda_dianteira = GameObject.Find ("roda_dian_3D");
		h_braco2_mao_3D = GameObject.Find ("h_braco2_mao_3D");
		h_pedais_3D = GameObject.Find ("h_pedais_3D");
		quadro_bike_3D = GameObject.Find ("quadro_bike_3D"); 
	}
	
	// Update is called once per frame
	void Update () {
		// The duration of the sound is 0.98, so this is to make it cut a little bit before its over
		// because we dont need his face hitting the floor to count as a crash, so this is just an aesthetic
		// way of halting the audio. Instead of doing it with audio.time == x (which is a recipy frop frustration)
		if ( tocar_so_uma_parte && audio.time > 1.0f ) {
			// The cut after 1.0 s applies only to light hits. The crash branch clears the flag so
			// the clip plays in full.
			audio.Stop();
			tocar_so_uma_parte = false;

		}
		
		
		// Copied every frame so that other scripts read the crash state through the singleton.
		instSingleton.caiu = caiu;
	
	}
	
	
	
	void OnCollisionEnter(Collision collision)
	{
	Debug.Log("cabeca - On Collision Enter");
		foreach (ContactPoint contact in collision.contacts) {
			Debug.DrawRay(contact.point, contact.normal, Color.white);
		}
		
		//  it used to play only if it was the first impact so far, but we intend to get it to play on every passes.

		if( collision.relativeVelocity.magnitude > 0.0f ) {
			 // Not playing always
			  if (collision.relativeVelocity.magnitude < 15.0f && !audio.isPlaying) { // To make sure it does not restart every time  it hits an object.
				// It will also combat the problem of playing on top of the fall
				// (since the fall sometimes happens and also the objects are on top of that position, it would not hear it well
			audio.Play();
				tocar_so_uma_parte = true;
			} 
		}
		// Bike 5 needs four times the impact speed to crash.
		if (instSingleton.bicicleta == 5) {
			break_limiar = 40;
		} else {
			break_limiar = 10;
		}
		
		// Colisão mas loosing control
		// break 2 first joints so that the arms and legs are still controlled by user
		if( collision.relativeVelocity.magnitude > break_limiar) {
			// With threshold 10, a hit between 10 and 15 passes both tests. The crash branch then
			// restarts the clip and clears the cut-off.
			caiu = true;
			audio.Play();
			tocar_so_uma_parte = false;
			
			
			// Destry all wheels joints
  			Component[] hinges_roda_traseira = roda_traseira.gameObject.GetComponents<HingeJoint>();
		    foreach (Component hinge in hinges_roda_traseira)
    			      Destroy(hinge);
			Component[] hinges_roda_dianteira = roda_dianteira.gameObject.GetComponents<HingeJoint>();
		    foreach (Component hinge in hinges_roda_dianteira)
    			      Destroy(hinge);
			Component[] hinges_h_corpo_3D = h_corpo_3D.gameObject.GetComponents<HingeJoint>();
		    foreach (Component hinge in hinges_h_corpo_3D)
    			      Destroy(hinge);
				  
				  
			// destruir todos os joints, que estão ligados aos pedais e do piloto
			// ficando só pendurados no quadro, sem conseguir fazer mexer
		  	HingeJoint[] changetarget = h_braco2_mao_3D.gameObject.GetComponents<HingeJoint>();
		    foreach (HingeJoint hinge in changetarget) {
		
			    // Only hinges without limits are destroyed; limited ones remain on the hand.
			    if (!hinge.useLimits){
      			    Destroy(hinge);
			    }	
			}

			// AUTO-RECENTRAR O QUADRO QUE POR AGORA É IMPORTANTE PARA SABER A VELOCIDADE
			quadro_bike_3D.transform.position = new Vector3( 0.0f, 0.0f, 0.0f );
			// Moves the frame to the world origin and stops it. Destroy takes effect after the
			// current update, so the joints removed above still act during this frame.
			quadro_bike_3D.rigidbody.velocity = new Vector3( 0.0f, 0.0f, 0.0f );
			
			
			HingeJoint[] destruir_joint_pedal = h_pedais_3D.gameObject.GetComponents<HingeJoint>();
		    foreach (HingeJoint hinge in destruir_joint_pedal)
    			      Destroy(hinge);
		}


	}


	void OnCollisionStay(){

	}

	void OnCollisionExit(Collision collision)
	{
	Debug.Log("cabeca - On Collision EXIT");
	}
}
