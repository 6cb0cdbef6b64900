/*
 * Runs the pedal hinge motor at 50 times current_velocity, refreshed only below 11, while the
 * shared state shows acceleration and no fall.
 */
using UnityEngine;
using GlobalNameSpace;

public class Pedais3D : MonoBehaviour {

	private HingeJoint hinge;
	private JointMotor my_motor;
	
	public MySingleton instSingleton = MySingleton.Instance;
	
	void Start () {
		hinge = GetComponent<HingeJoint>();
		my_motor = hinge.motor;
	}
	
	void Update() {
		if(!instSingleton.caiu) 
		{
			if(instSingleton.acelerando ) {
				hinge.useMotor = true;
				if(instSingleton.current_velocity < 11) {	
					my_motor.force = 1000.0f;
					my_motor.targetVelocity = instSingleton.current_velocity * 50.0f;
				}
				// JointMotor is a struct, so the hinge sees these changes only after this
				// assignment.
				hinge.motor = my_motor;
			}
			else {
				hinge.useMotor = false;
			}
		}
	}
}
