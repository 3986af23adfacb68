/// <summary>
/// The screen TouchZone is on; the back key maps each one to the screen it returns to.
/// </summary>
public enum MenuState
{
	PreMenu,
	MainMenu,
	Instructions,
	PlayerSelection,
	LevelSelection,
	InGame,
	LevelFail,
	LevelComplete,
	GameComplete,
	Pause,
	Settings
}
