/// <summary>
/// Input source: Mobile, which is value 0 and so the default, or Keyboard.
/// </summary>
public enum InputType
{
    Mobile,
    Keyboard
}
