/// <summary>
/// Launcher texts: six fixed labels, plus a lookup of any other text by key.
/// </summary>
public interface ICustomMessages
{
    string GetValue(string key);

    string StatSpeed { get; }
    string StatProgress { get; }
    string StatTime { get; }
    string Play { get; }
    string Error { get; }
    string Running { get; }
}
