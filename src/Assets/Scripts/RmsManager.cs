/*
 * Persists player progress as BinaryFormatter files under Application.persistentDataPath, each
 * named key + ".dat". The instance methods handle UserData in the "UserData" file and
 * UserCareerData in "user_career_data". The static overloads load or save any object by key for
 * other managers. Every load goes through SaveDataBinder, which resolves only a fixed list of type
 * names and throws SerializationException for anything else. Any new type written through SaveData
 * must therefore be added there before it can be read back.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class RmsManager : MonoBehaviour {

	public UserData userGameData;
	public UserCareerData userCareerData;

	[System.Serializable]
	public class UserData {
		public bool isGameLaunched;
		public int opponentsUnlocked;
		public bool isFirstInningUnlocked;
		public int userPlayableScore;
		public int userBattingPlace;

	}

	[System.Serializable]
	public class UserCareerData {
		public int completedStages;
		public int runsScored;
		public int checkPointRuns;
	}

	/// <summary>
	/// Matches on the type's full name only and ignores the assembly name passed in.
	/// </summary>
	private sealed class SaveDataBinder : SerializationBinder {
		// What AchievementManager and TournamentManager save through SaveData (TournamentManager's types are private to it).
		static System.Type tournamentType(string name) {
			// The name must match a non-public nested type of TournamentManager exactly.
			return typeof(TournamentManager).GetNestedType (name, BindingFlags.NonPublic);
		}
		static readonly System.Type[] savedTypes = {
			typeof(AchievementManager.UserAchievmentData),
			tournamentType ("TournamentRMSData"),
			tournamentType ("TournamentStandings"),
			typeof(List<>).MakeGenericType (tournamentType ("TournamentStandings")),
			typeof(TournamentManager.TournamentTeamIds),
			typeof(List<TournamentManager.TournamentTeamIds>)
		};

		public override System.Type BindToType(string assemblyName, string typeName) {
			if (typeName == typeof(UserData).FullName) {
				return typeof(UserData);
			}
			if (typeName == typeof(UserCareerData).FullName) {
				return typeof(UserCareerData);
			}
			foreach (System.Type type in savedTypes) {
				if (typeName == type.FullName) {
					return type;
				}
			}
			throw new SerializationException ("Unexpected type in save data: " + typeName);
		}
	}

	/// <summary>
	/// A loaded file is cast to UserData, so a file holding another allowed type throws here. The
	/// playable score is raised to at least 10.
	/// </summary>
	public void loadUserGameData() {
		string fileName = "UserData";
		string filePath = Application.persistentDataPath + "/" + fileName + ".dat";
		if (File.Exists (filePath)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream  fs = File.Open(filePath, FileMode.Open);
			object obj = bf.Deserialize (fs);
			fs.Close ();

			userGameData = (UserData)obj;
			Debug.Log ("userGameData.userPlayableScore " + userGameData.userPlayableScore);
			if (userGameData.userPlayableScore < 10) {
				userGameData.userPlayableScore = 10;
			}
		} else {
			// Defaults for a first launch. They stay in memory only until SaveData writes them.
			userGameData = new UserData ();
			userGameData.isGameLaunched = false;
			userGameData.opponentsUnlocked = 4;
			userGameData.isFirstInningUnlocked = false;
			userGameData.userPlayableScore = 12; 
			Debug.Log ("userGameData.userPlayableScore111 " + userGameData.userPlayableScore);
		}
	}

	/// <summary>
	/// File.Create truncates any existing file, so each save replaces the previous one.
	/// </summary>
	public void SaveData() {
		string fileName = "UserData";
		string filePath = Application.persistentDataPath + "/" + fileName + ".dat";
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream fs = File.Create (filePath);
		bf.Serialize(fs, userGameData);
		fs.Close ();



		
	}


	//useful to laod and store multiple files
	public static object loadUserGameData(string userDataFile) {
		string filePath = Application.persistentDataPath + "/" + userDataFile + ".dat";
		if (File.Exists (filePath)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			using FileStream  fs = File.Open(filePath, FileMode.Open);
			object obj = bf.Deserialize (fs);
			fs.Close ();
			return obj;

		}
		return null;
	}

	public static void SaveData(string userDataFile, object obj) {
		string filePath = Application.persistentDataPath + "/" + userDataFile + ".dat";
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream fs = File.Create (filePath);
		bf.Serialize(fs, obj);
		fs.Close ();




	}
	/// <summary>
	/// A missing file gives fresh career data with all counters at zero.
	/// </summary>
	public void loadUserCareerData() {
		userCareerData = (UserCareerData)loadUserGameData ("user_career_data");
		if (userCareerData == null) {
			userCareerData = new UserCareerData ();
		}
	}

	public void saveUserCareerData() {
		if (userCareerData != null) {
			SaveData ("user_career_data", userCareerData);
		}
	}
}
