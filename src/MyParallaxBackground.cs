/*
 * Scrolls this renderer's texture sideways every frame by an amount proportional to the shared
 * current_velocity, scaled by speed, giving a parallax background.
 */
using UnityEngine;
using GlobalNameSpace;

public class MyParallaxBackground : MonoBehaviour {
	public float speed;
	private Vector2 offset_x_y;
	public MySingleton instSingleton = MySingleton.Instance;
	
	void Start() {
		offset_x_y = new Vector2(instSingleton.current_velocity / 300 * speed, 0);

	}
	
	void Update() {
		offset_x_y.x = offset_x_y.x + instSingleton.current_velocity / 300 * speed; 	
		renderer.material.mainTextureOffset = offset_x_y;
	}
}
