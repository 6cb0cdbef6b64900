/// <summary>
/// A point in the plane; Menu_Slider and RodaTraseira3D measure the distance between two.
/// </summary>
public struct Point {
	public float X;
	public float Y;

	public Point (float x, float y) {
		X = x;
		Y = y;
	}
}
