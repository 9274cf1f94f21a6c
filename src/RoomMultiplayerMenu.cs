using UnityEngine;

/// <summary>
/// Holds the room's teams.
/// </summary>
public class RoomMultiplayerMenu : MonoBehaviour {

public static RoomMultiplayerMenu instance;

public Team team_1=new Team();

void Awake () {
instance=this;
}

}

[System.Serializable]
public class Team {

public string teamName;

}
