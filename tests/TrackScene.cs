using UnityEngine;

/// <summary>A small level scene, its objects named as the scripts find them.</summary>
class TrackScene
{
    public GameObject frame, rearWheel, frontWheel, body, hand, pedals, head, camera, flag, levelX;

    public TrackScene(int level = 1, float lineX = 400)
    {
        frame = Body("quadro_bike_3D");
        frame.AddComponent<AudioSource>();
        frame.AddComponent<bikeStatus_init>();
        frontWheel = Body("roda_dian_3D");
        frontWheel.AddComponent<HingeJoint>();
        rearWheel = Body("roda_tras_3D");
        rearWheel.AddComponent<AudioSource>();
        rearWheel.AddComponent<HingeJoint>();
        rearWheel.AddComponent<RodaTraseira3D>();
        body = Body("h_corpo_3D");
        body.AddComponent<HingeJoint>();
        hand = new GameObject("h_braco2_mao_3D");
        hand.AddComponent<HingeJoint>();
        hand.AddComponent<HingeJoint>().useLimits = true;
        pedals = new GameObject("h_pedais_3D");
        pedals.AddComponent<HingeJoint>();
        pedals.AddComponent<Pedais3D>();
        head = new GameObject("h_cabeca_3D");
        head.AddComponent<AudioSource>();
        head.AddComponent<Detect_Crash>();
        flag = new GameObject("pau_bandeira");
        flag.transform.position = new Vector3(lineX + 5, 2, 0);
        GameObject line = new GameObject("linha_chegada");
        line.transform.position = new Vector3(lineX, 0, 0);
        line.AddComponent<finish_line>();
        // The camera comes after the finish line, so that it frames the flag pole after the finish.
        camera = new GameObject("MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();
        new GameObject("bike_unlock").AddComponent<Bike_Unlock_Check>();
        levelX = new GameObject("LevelX");
        levelX.SetActive(false);
        levelX.AddComponent<TextMesh>();
        levelX.AddComponent<PauseGame>().fase_actual = level;
        levelX.SetActive(true);
        Host.Frame();
    }

    static GameObject Body(string name)
    {
        GameObject part = new GameObject(name);
        part.AddComponent<Rigidbody>();
        return part;
    }

    /// <summary>Moves the bike frame and rider as the physics would.</summary>
    public void Ride(float speed) => frame.rigidbody.velocity = body.rigidbody.velocity = new Vector3(speed, 0, 0);

    /// <summary>The rider's head hits something at that speed, as the host delivers a collision.</summary>
    public void Hit(float speed) => head.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -speed, 0) });

    /// <summary>Presses "Acc" and rides on until the finish, then one frame more.</summary>
    public void RideToFinish(float speed)
    {
        Ride(speed);
        Play.Mouse(EventType.MouseDown, "Acc");
        while (!Play.Game.flagConcluido) Host.Frame();
        Host.Frame();
    }
}
