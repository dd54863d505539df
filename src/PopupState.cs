/// <summary>
/// Declaration order gives showing 0, hiding 1, idle 2 when cast.
/// </summary>
public enum PopupState{ showing, hiding, idle }
