/// <summary>
/// Sound effects; each name is a clip under Resources/Audio.
/// </summary>
public enum AudioType
{
    button,
    start,
    flick,
    basket,
    dunk,
    pop
}
