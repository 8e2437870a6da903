/// <summary>
/// Lists two modes of play, FreeMode and CareerMode.
/// </summary>
public enum GameMode{
	FreeMode,
	CareerMode
};
