/*
 * Each frame writes one stunt record from the singleton into the attached TextMesh, chosen by
 * Stunt_number: 1 and 2 show the longest rear and front wheelie times, and 3 and 4 show the most
 * back and front flips in a track.
 */
using UnityEngine;

public class StuntsMax_to_3DText : MonoBehaviour
{
    public int Stunt_number = 1;
    public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;

    void  Awake ()
    {
    
    
    }
    

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {


      // A Stunt_number outside 1 to 4 leaves the text as it was.
      if (Stunt_number == 1)
      {
        GetComponent<TextMesh>().text = "Max Rear Wheeling (sec): " + instSingleton.rear_wheeling_max_time.ToString();
      }

      if (Stunt_number == 2)
      {
        GetComponent<TextMesh>().text = "Max Front Wheeling (sec): " + instSingleton.front_wheeling_max_time.ToString();
      }

      if (Stunt_number == 3)
      {
        GetComponent<TextMesh>().text = "Max Back Flip in a track: " + instSingleton.back_flip_max_amount.ToString();
      }

      if (Stunt_number == 4)
      {
        GetComponent<TextMesh>().text = "Max Front Flip in a track: " + instSingleton.front_flip_max_amount.ToString();
      }
    }
}
