using UnityEngine;
using System.IO;
using System.Xml.Serialization;

namespace GlobalNameSpace {
/// <summary>
/// Saves the shared state of MySingleton through UserData to an XML file in
/// Application.persistentDataPath, and loads it back. No file yet means the first run, so the
/// defaults are kept.
/// </summary>
public class _GameSaveLoad_Handler {
    // static OBJECT to this.
	public static _GameSaveLoad_Handler Instance = new _GameSaveLoad_Handler();

	UserData myData = new UserData();
	string _FileName = "UserData.xml";

	private _GameSaveLoad_Handler ()
	{
	}

	string myFileLocation () {
		return Path.Combine(Application.persistentDataPath, _FileName);
	}

	/// <summary>
	/// Copies the shared state into UserData and writes it; the tags are the struct's field names.
	/// </summary>
	public void mySaveToXML () {
		MySingleton instSingleton = MySingleton.Instance;
		myData._iUser.UserCurrentFase = instSingleton.savedProgress_Fase;
		myData._iUser.selected_bike = instSingleton.bicicleta;
		myData._iUser.pontos = instSingleton.pontos;
		myData._iUser.like_us_facebook = instSingleton.like_us_facebook;
		myData._iUser.rear_wheeling_max_time = instSingleton.rear_wheeling_max_time;
		myData._iUser.front_wheeling_max_time = instSingleton.front_wheeling_max_time;
		myData._iUser.back_flip_max_amount = instSingleton.back_flip_max_amount;
		myData._iUser.front_flip_max_amount = instSingleton.front_flip_max_amount;
		myData._iUser.bike2_unlocked = instSingleton.bike2_unlocked;
		myData._iUser.bike3_unlocked = instSingleton.bike3_unlocked;
		myData._iUser.bike4_unlocked = instSingleton.bike4_unlocked;
		myData._iUser.bike5_unlocked = instSingleton.bike5_unlocked;
		myData._iUser.achievements_reportados = instSingleton.achievements_reportados.ToArray();

		// fase1_besttime .. fase30_besttime are set on a boxed copy, which then replaces _iUser.
		object iUser = myData._iUser;
		for (int fase = 1; fase <= 30; fase++) {
			typeof(UserData.DemoData).GetField("fase" + fase + "_besttime").SetValue(iUser, instSingleton.faseX_besttime[fase]);
		}
		myData._iUser = (UserData.DemoData) iUser;

		using (StreamWriter writer = new StreamWriter(myFileLocation())) {
			new XmlSerializer(typeof(UserData)).Serialize(writer, myData);
		}
	}

	/// <summary>
	/// Reads the file and copies every field back into the shared state.
	/// </summary>
	public void myLoadFromXML () {
		if (!File.Exists(myFileLocation())) {
			return;
		}
		using (StreamReader reader = new StreamReader(myFileLocation())) {
			myData = (UserData) new XmlSerializer(typeof(UserData)).Deserialize(reader);
		}

		MySingleton instSingleton = MySingleton.Instance;
		instSingleton.savedProgress_Fase = myData._iUser.UserCurrentFase;
		instSingleton.bicicleta = myData._iUser.selected_bike;
		instSingleton.pontos = myData._iUser.pontos;
		instSingleton.like_us_facebook = myData._iUser.like_us_facebook;
		instSingleton.rear_wheeling_max_time = myData._iUser.rear_wheeling_max_time;
		instSingleton.front_wheeling_max_time = myData._iUser.front_wheeling_max_time;
		instSingleton.back_flip_max_amount = myData._iUser.back_flip_max_amount;
		instSingleton.front_flip_max_amount = myData._iUser.front_flip_max_amount;
		instSingleton.bike2_unlocked = myData._iUser.bike2_unlocked;
		instSingleton.bike3_unlocked = myData._iUser.bike3_unlocked;
		instSingleton.bike4_unlocked = myData._iUser.bike4_unlocked;
		instSingleton.bike5_unlocked = myData._iUser.bike5_unlocked;
		// A save from before this field has none.
		instSingleton.achievements_reportados = new System.Collections.Generic.List<string>(myData._iUser.achievements_reportados ?? new string[0]);
		for (int fase = 1; fase <= 30; fase++) {
			instSingleton.faseX_besttime[fase] = (float) typeof(UserData.DemoData).GetField("fase" + fase + "_besttime").GetValue(myData._iUser);
		}
	}
}
}
