/// <summary>
/// Game-wide state shared by the screens and kept across scene loads.
/// </summary>
public class StaticVariables {
	// Sound is on until a player turns it off.
	public static bool soundsEnabled=true;
	public static bool isHorseAnimatingJumporRearUp=false;
	public static bool isStandAnimRunning=false;
	public static bool isHorseMoving=false;
	public static bool game_Pause=false;
	public static bool ExitNow=false;
	// Index of the chosen character, 0–2.
	public static int DinoID=0;
	public static int LevelCounter=0;
}
