// Stand-in for the Unity engine (not the engine): the built-in components and assets the scripts use,
// with no physics, rendering or sound beyond what Host.Frame does.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public float maxAngularVelocity { get; set; } = 7;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    /// <summary>Plays no sound: it keeps whether it plays and, frame by frame, how far. Play after Pause goes on from there.</summary>
    public class AudioSource : Component
    {
        private bool paused;
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        public void Play()
        {
            if (!paused) time = 0;
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused = paused || isPlaying;
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = paused = false;
            time = 0;
        }
    }

    /// <summary>An orthographic camera: orthographicSize world units from the centre to the top of the screen.</summary>
    public class Camera : Component
    {
        public float orthographicSize { get; set; } = 5;

        public static Camera main => Host.scene.Where(g => g.activeSelf).Select(g => g.camera).FirstOrDefault(c => c != null);

        private float PixelsPerUnit => Screen.height / 2f / orthographicSize;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3((position.x - centre.x) * PixelsPerUnit + Screen.width / 2f,
                (position.y - centre.y) * PixelsPerUnit + Screen.height / 2f, position.z - centre.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) / PixelsPerUnit,
                centre.y + (position.y - Screen.height / 2f) / PixelsPerUnit, centre.z + position.z);
        }
    }

    public struct JointMotor
    {
        public float targetVelocity { get; set; }
        public float force { get; set; }
        public bool freeSpin { get; set; }
    }

    public class HingeJoint : Component
    {
        public JointMotor motor { get; set; }
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public float velocity { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    /// <summary>What the host hands to OnCollisionEnter.</summary>
    public class Collision
    {
        public Vector3 relativeVelocity { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public class Texture : Object { }
    public class Font : Object { }
    public class Sprite : Object { }
}
