/// <summary>
/// Three character states, left, right and death, with LEFT as the zero default.
/// </summary>
public enum CharacterState{ LEFT, RIGHT, DEATH }
