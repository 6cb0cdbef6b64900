// The start: does the engine's part on the engine stand-in and no more. It builds the scenes' objects that
// the scripts find by name, adds the real components with the values a scene gives them, runs frames, gives
// the player's input, and prints what the screen and the objects show. Every result is the scripts'.
// Usage: dotnet run --project example -- [save folder] [speed]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GlobalNameSpace;
using UnityEngine;

string folder = args.Length > 0 ? args[0] : Application.persistentDataPath;
float speed = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 20;
Application.persistentDataPath = Directory.CreateDirectory(folder).FullName;
Console.SetError(TextWriter.Null); // the scripts' Debug.Log, many lines a frame
Host.Reset();
MySingleton game = MySingleton.Instance;

// The beginner level menu (scene 31), as the player reaches level 1 through it.
GameObject[] levels = LevelMenu();
Host.Frame();
levels[0].SendMessage("OnMouseDown");
levels[0].SendMessage("OnMouseUp");
Host.Frame();
Console.WriteLine($"Level menu: a click on level 1 loads scene {Application.loadedLevel}");

// Level 1 (scene 1): the bike, the rider, the camera, the flag pole and the finish line 400 m on.
GameObject frame = Part("quadro_bike_3D", typeof(Rigidbody), typeof(AudioSource), typeof(bikeStatus_init));
Part("roda_dian_3D", typeof(Rigidbody), typeof(HingeJoint));
Part("roda_tras_3D", typeof(Rigidbody), typeof(AudioSource), typeof(HingeJoint), typeof(RodaTraseira3D));
GameObject body = Part("h_corpo_3D", typeof(Rigidbody), typeof(HingeJoint));
Part("h_braco2_mao_3D", typeof(HingeJoint));
Part("h_pedais_3D", typeof(HingeJoint), typeof(Pedais3D));
Part("h_cabeca_3D", typeof(AudioSource), typeof(Detect_Crash));
Part("pau_bandeira").transform.position = new Vector3(405, 2, 0);
Part("linha_chegada", typeof(finish_line)).transform.position = new Vector3(400, 0, 0);
Part("MainCamera", typeof(Camera), typeof(CameraFollow));
Part("bike_unlock", typeof(Bike_Unlock_Check));
GameObject[] stars = Enumerable.Range(1, 3).Select(n => Part("estrela_" + n, typeof(AudioSource), typeof(StarsJumpUp))).ToArray();
for (int n = 0; n < 3; n++) {
	stars[n].GetComponent<StarsJumpUp>().star_number = n + 1;
	stars[n].GetComponent<StarsJumpUp>().star_YES = true;
}
GameObject levelX = new GameObject("LevelX");
levelX.SetActive(false);
levelX.AddComponent<TextMesh>();
levelX.AddComponent<PauseGame>().fase_actual = 1;
levelX.SetActive(true);
Host.Frame();
Console.WriteLine($"\n{levelX.GetComponent<TextMesh>().text}: the player presses \"Acc\" and rides at {speed}");
Press(EventType.MouseDown, "Acc");
frame.rigidbody.velocity = body.rigidbody.velocity = new Vector3(speed, 0, 0);
for (int i = 1; !game.flagConcluido; i++) {
	Host.Frame();
	if (i % 250 == 0) Console.WriteLine("  HUD: " + string.Join(" | ", Host.Drawn.Where(item => item.kind == "label").Select(item => item.text)));
}
frame.rigidbody.velocity = body.rigidbody.velocity = new Vector3(0, 0, 0);
for (int i = 0; i < 120; i++) Host.Frame();
Console.WriteLine("\nAt the finish the screen shows:");
foreach (GuiItem item in Host.Drawn) Console.WriteLine($"  {item.kind,-6} {item.text.Replace("\n", " ").Trim()}");
Console.WriteLine("  star slots risen: " + string.Join(", ", stars.Where(s => s.transform.position.y > 24).Select(s => s.name)));
Console.WriteLine($"  points {game.pontos}, best time {game.faseX_besttime[1]:F2} s, progress to level {game.savedProgress_Fase}");

Press(EventType.MouseDown, "Menu");
Press(EventType.MouseUp, "Menu");
Console.WriteLine($"\n\"Menu\" loads scene {Application.loadedLevel}; the level menu shows:");
levels = LevelMenu();
GameObject total = new GameObject("subtotal");
total.AddComponent<TextMesh>();
total.AddComponent<Star_subtotal_to_3DText>();
Host.Frame();
foreach (GameObject level in levels) {
	Transform button = level.transform;
	int won = Enumerable.Range(0, button.childCount).Select(button.GetChild).Count(c => c.name.StartsWith("estrela_SIM") && c.localPosition.y < 0);
	string number = Enumerable.Range(0, button.childCount).Select(button.GetChild).First(c => c.name == "zFase_numero").GetComponent<TextMesh>().text;
	Console.WriteLine($"  level {number,2}: {new string('*', won),-3} {(level.renderer.material.color.r < 1 ? "locked" : "")}");
}
Console.WriteLine($"  beginner stars {total.GetComponent<TextMesh>().text}; the save is in {Application.persistentDataPath}");

// A scene object with the given components.
static GameObject Part(string name, params Type[] components) {
	GameObject part = new GameObject(name);
	foreach (Type type in components) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(part, null);
	return part;
}

// The beginner level menu: the strip and the level buttons 1-10 with their number and star children.
static GameObject[] LevelMenu() {
	Part("MenuCube", typeof(Renderer));
	return Enumerable.Range(1, 10).Select(n => {
		GameObject button = new GameObject("fase_" + n);
		button.SetActive(false);
		button.AddComponent<Renderer>();
		button.AddComponent<AudioSource>();
		foreach (string child in new[] { "estrela_SIM_1", "estrela_SIM_2", "estrela_SIM_3", "estrela_NO_1", "estrela_NO_2", "estrela_NO_3", "zFase_numero" })
			Part(child, typeof(TextMesh)).transform.parent = button.transform;
		button.AddComponent<MenuButtons>().Numero_Da_Fase = n;
		button.SetActive(true);
		return button;
	}).ToArray();
}

// A GUI mouse down or up on a button the screen shows, as the player's finger, then a frame.
static void Press(EventType type, string text) {
	Rect rect = Host.Drawn.First(item => item.kind == "button" && item.text == text).rect;
	Host.Mouse(type, new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
	Host.Frame();
}
