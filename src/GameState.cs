/// <summary>
/// Three game states, play, pause and over, with PLAY as the zero default.
/// </summary>
public enum GameState{ PLAY, PAUSE, OVER }
