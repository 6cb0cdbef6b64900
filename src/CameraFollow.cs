using UnityEngine;
using GlobalNameSpace; // Specifies that this is the name space in use!

/// <summary>
/// Follows the bike body while riding and zooms out with forward speed. Once the phase is done it
/// frames the finish flag.
/// </summary>
public class CameraFollow : MonoBehaviour {
	
	/* Now using a Script, althought the fly thing is not soo good, it's better for deballance */
public MySingleton instSingleton = MySingleton.Instance; // Use the same instance in order to acess the objects 
	float camera_size;
	float startTime;
	/* Setting my to objects to follow as private, initiating them in start() updating then in update 
    (read slightly different parts of the skeleton and psotion the camera accordly */
	private GameObject quadro_bicleta;
	private GameObject pau_bandeira; 
	
    /* Initial camera position */
    Vector3 camera_position = new Vector3(5.57f, -8.24f, -15.0f);
	Vector3 bandeira_position = new Vector3(5.57f, -8.24f, -15.0f);
	float duration = 200F;
	
   void Start () 
	{
		/* Retrieving in Start because if in awake it would be retrieving double those ones in the the main menu */
		quadro_bicleta = GameObject.Find("h_corpo_3D");
		pau_bandeira = GameObject.Find("pau_bandeira");
		camera_size = camera.orthographicSize;
		startTime = Time.time;
	}
     /* Time to follow */
    void Update () 
    {
		if (!instSingleton.flagConcluido) {
			camera_position.x = quadro_bicleta.transform.position.x + 7;
			camera_position.y = quadro_bicleta.transform.position.y;
		
			transform.position = camera_position;
			if (quadro_bicleta.rigidbody.velocity.x > 0 ) {
				// Example: base size 5 at speed 10 gives 5 + 10/5 = 7. Zero or backward speed
				// leaves the size as it is.
				float newsize = camera_size*1 + quadro_bicleta.rigidbody.velocity.x / 5;
				// This is the fraction of a 200-second span since Start. SmoothStep clamps it at
				// 1, so the zoom tracks newsize more closely as time passes.
				float coveredDistance = (Time.time - startTime)/duration;
                camera.orthographicSize = Mathf.SmoothStep(camera.orthographicSize, newsize, coveredDistance);
			} 
		}
		else { // Final Frame
			bandeira_position.x = pau_bandeira.transform.position.x + 3;
			bandeira_position.y = pau_bandeira.transform.position.y + 2.9f;
			bandeira_position.z = camera_position.z;
			transform.position = bandeira_position;
			// Restores the size read at Start.
			camera.orthographicSize = camera_size;
		}
    }
}
